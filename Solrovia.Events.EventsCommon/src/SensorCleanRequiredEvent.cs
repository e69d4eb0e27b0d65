/*
 * Reports a restorable "SensorCleanRequired" device event at warning level that holds a latch
 * status for IEventSourceLatched.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class SensorCleanRequiredEvent : RestorableDeviceEvent, IEventSourceLatched
    {
		#region  IEventMessage Members

		public override string EventName
		{
		    get
		    {
                return "SensorCleanRequired";
		    }
		}

        public EventSourceLatchStatus LatchStatus { get; set; }

		public override EventLevel Level
		{
			get
			{
				return EventLevel.WarningEvent;
			}
		}
		#endregion
	}
}
