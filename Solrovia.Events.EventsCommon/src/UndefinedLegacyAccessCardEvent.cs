/*
 * Access event holding a legacy card's facility, issue and code numbers, always reported at
 * warning level, whose name stays fixed until SetEventName replaces it.
 */
namespace Solrovia.Events.EventsCommon
{
    using Solrovia.Core.Attributes;

    public class UndefinedLegacyAccessCardEvent : AccessEvent, ILegacyCardEvent, IUndefinedEvent
    {
        private string eventName = "UndefinedLegacyAccessCard";

        public int Facility { get; set; }

        public int Issue { get; set; }

        public long Code { get; set; }

        public override string EventName
        {
            get
            {
                return eventName;
            }
        }
        public override EventLevel Level
        {
            get
            {
                return EventLevel.Warning;
            }
        }

        /// <summary>
        /// Replaces the value EventName returns; any string, including null or empty, is stored
        /// unchecked.
        /// </summary>
        public void SetEventName(string value)
        {
            eventName = value;
        }
    }
}
