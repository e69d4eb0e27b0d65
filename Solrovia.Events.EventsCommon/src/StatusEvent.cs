/*
 * A warning-level event named "Status" that carries a collection of node states through
 * IStatusEvent.
 */
using System.Collections.Generic;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon
{
    public class StatusEvent : EventMessageBase, IStatusEvent
    {

        public override string EventName => "Status";

        /// <summary>
        /// NodeStates has no initializer, so it is null until a caller assigns it.
        /// </summary>
        public ICollection<NodeState> NodeStates { get; set; }

        public override EventLevel Level => EventLevel.Warning;
    }
}
