/*
 * An elevator node state with one Isolate flag, marked DefaultValue(false) to match the starting
 * value of a bool.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public sealed class ElevatorEventState : NodeStateBase
    {
        public override NodeCategory Category => NodeCategory.Elevator;

        [DefaultValue(false)]
        public bool Isolate { get; set; }
    }
}
