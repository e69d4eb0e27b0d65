/*
 * Reports a basic-level device event whose name is "Restart", so the event name and the class name
 * differ.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;

	public class DeviceRestartEvent : DeviceEvent
	{
        public override string EventName
        {
            get
            {
                return "Restart";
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
