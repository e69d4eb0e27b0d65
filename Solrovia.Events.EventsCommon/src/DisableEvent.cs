using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Event class for disable events
    /// </summary>
    [Event]
    public class DisableEvent : RestorableEventMessageBase
    {
        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "Disable";

        /// <summary>
        /// Gets the event level
        /// </summary>
        public override EventLevel Level => EventLevel.Activity;
    }
}
