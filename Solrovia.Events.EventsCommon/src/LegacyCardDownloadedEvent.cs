/*
 * Reports a "LegacyCardDownloaded" event at basic level that carries a legacy card's facility,
 * issue and code through ILegacyCardEvent.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class LegacyCardDownloadedEvent : EventMessageBase, ILegacyCardEvent
    {
        #region  ILegacyCardEvent

        /// <summary>
        /// Code is a long so that it can hold larger numbers than the int Facility and Issue.
        /// </summary>
        public int Facility { get; set; }
        public int Issue { get; set; }
        public long Code { get; set; }

        #endregion ILegacyCardEvent

        public override string EventName
        {
            get
            {
                return "LegacyCardDownloaded";
            }
        }

        public override EventLevel Level
        {
            get
            {
                return EventLevel.BasicEvent;
            }
        }
	}
}
