/*
 * Reports a "CommunicationPathTestFail" device event at warning level. It adds no fields, so
 * anything it carries comes from DeviceEvent.
 */
namespace Solrovia.Events.EventsCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;

    public class CommunicationPathTestFailEvent : DeviceEvent
    {
        public override string EventName
        {
            get
            {
                return "CommunicationPathTestFail";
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
