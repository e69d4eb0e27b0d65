/*
 * An abstract base for device momentary states that seals the category as Device and requires each
 * subclass to state its hardware type.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public abstract class DeviceMomentaryState : NodeStateBase
    {

        public sealed override NodeCategory Category => NodeCategory.Device;

        public abstract HardwareType HardwareType { get; }
    }
}
