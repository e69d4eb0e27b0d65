using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Event for when node logs on
    /// </summary>
    [Event]
    public class LogOnEvent : EventMessageBase
    {
        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "LogOn";

        /// <summary>
        /// Gets the level
        /// </summary>
        public override EventLevel Level => EventLevel.Activity;
    }
}
