using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Event for password failures
    /// </summary>
    [Event]
    public class PasswordFailEvent : EventMessageBase
    {
        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "PasswordFail";

        /// <summary>
        /// Gets the level
        /// </summary>
        public override EventLevel Level => EventLevel.Trouble;
    }
}
