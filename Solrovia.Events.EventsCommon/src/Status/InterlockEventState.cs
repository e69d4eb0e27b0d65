/*
 * An interlock node state with one flag that records whether the interlock is bypassed, and the
 * flag carries no Category attribute.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public sealed class InterlockEventState : NodeStateBase
    {

        public override NodeCategory Category => NodeCategory.Interlock;

        public bool InterlockBypassed { get; set; }
    }
}
