using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Event for when a legacy card is deleted
    /// </summary>
    public class LegacyCardDeletedEvent : EventMessageBase , ILegacyCardEvent
    {
        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "LegacyCardDeleted";

        /// <summary>
        /// Gets the level
        /// </summary>
        public override EventLevel Level => EventLevel.Activity;

        /// <summary>
        /// Facility, Issue and Code implement ILegacyCardEvent; Code is long, so card codes beyond
        /// the int range still fit.
        /// </summary>
        public int Facility { get; set; }
        public int Issue { get; set; }
        public long Code { get; set; }
    }
}
