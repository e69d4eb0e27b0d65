/*
 * Reports a "CommunicationTestSuccess" device event at basic level, using the same port and
 * connection table fields as the failure event.
 */
namespace Solrovia.Events.EventsCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    public class CommunicationTestSuccessEvent : DeviceEvent
    {
        /// <summary>
        /// The three fields are declared again here because this class and
        /// CommunicationTestFailEvent share only DeviceEvent as a base.
        /// </summary>
        public PortType PortType { get; set; }

        public int ConnectionTableId { get; set; }

        public int EntryInConnectionTable { get; set; }

        #region  ISolroviaMessage Members

        public override string EventName
        {
            get
            {
                return "CommunicationTestSuccess";
            }
        }

        public override EventLevel Level
        {
            get
            {
                return EventLevel.BasicEvent;
            }
        }
        #endregion
    }
}
