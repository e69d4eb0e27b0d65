using Solrovia.Core.Attributes;
using Solrovia.Events.EventsCommon;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Event class for lockout events
    /// </summary>
    [Event]
    public class LockoutEvent : RestorableEventMessageBase
    {
        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "Lockout";

        /// <summary>
        /// Gets the event level
        /// </summary>
        public override EventLevel Level => EventLevel.Warning;
    }
}
