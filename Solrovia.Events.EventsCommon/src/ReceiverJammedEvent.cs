/*
 * Reports a restorable "ReceiverJammed" device event at fault level, with a latch status exposed
 * through IEventSourceLatched.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class ReceiverJammedEvent : RestorableDeviceEvent, IEventSourceLatched
	{
		#region  IEventMessage Members

		public override string EventName
		{
		    get
		    {
                return "ReceiverJammed";
		    }
		}

        public EventSourceLatchStatus LatchStatus { get; set; }

		public override EventLevel Level
		{
			get
			{
				return EventLevel.FaultEvent;
			}
		}
		#endregion
	}
}
