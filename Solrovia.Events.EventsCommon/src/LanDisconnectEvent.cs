/*
 * Reports a restorable "LanDisconnect" device event at error level and adds no fields beyond its
 * name and level.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class LanDisconnectEvent : RestorableDeviceEvent
	{
        public override string EventName
        {
            get
            {
                return "LanDisconnect";
            }
        }

        public override EventLevel Level
        {
            get
            {
                return EventLevel.ErrorEvent;
            }
        }
	}
}
