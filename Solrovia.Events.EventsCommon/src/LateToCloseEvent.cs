/*
 * Reports a "LateToClose" event at warning level, built directly on EventMessageBase with no
 * fields or interfaces of its own.
 */
namespace Solrovia.Events.EventsCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    /// <summary>
    /// Event message for late to closure.
    /// </summary>
    public class LateToCloseEvent : EventMessageBase
    {
        public override string EventName
        {
            get
            {
                return "LateToClose";
            }
        }

        public override EventLevel Level
        {
            get
            {
                return EventLevel.WarningEvent;
            }
        }
    }
}
