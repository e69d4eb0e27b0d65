using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Event for node states
    /// </summary>
    [Event]
    public sealed class NodeStateEvent : EventMessageBase
    {
        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "Status";

        /// <summary>
        /// Gets or sets the node states
        /// </summary>
        public NodeStateBase[] NodeStates { get; set; }

        /// <summary>
        /// Defaults to false when not set; the name "Status" above differs from the class name, so
        /// match on "Status".
        /// </summary>
        public bool Partial { get; set; }

        /// <summary>
        /// Gets the level
        /// </summary>
        public override EventLevel Level => EventLevel.Activity;
    }
}
