/*
 * Reports a "BatteryFail" error event whose state is typed by BatteryFailState through the generic
 * FlagsDeviceEvent base, and it also holds a latch status.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class BatteryFailEvent : FlagsDeviceEvent<BatteryFailState>, IEventSourceLatched
	{
		#region ISolroviaEventMessage Members

		public override string EventName
		{
			get
			{
				return "BatteryFail";
			}
		}

        public EventSourceLatchStatus LatchStatus { get; set; }

        public override EventLevel Level
		{
			get
			{
				return EventLevel.ErrorEvent;
			}
		}

		#endregion
	}
}
