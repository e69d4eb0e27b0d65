using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Event class for disarm events
    /// </summary>
    [Event]
    public class DisarmEvent : RestorableEventMessageBase
    {
        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "Disarm";

        /// <summary>
        /// Gets the event level
        /// </summary>
        public override EventLevel Level => EventLevel.Activity;
    }
}
