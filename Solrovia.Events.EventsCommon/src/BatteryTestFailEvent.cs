/*
 * Reports a "BatteryTestFail" device event at error level and stores its cause in Reason.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class BatteryTestFailEvent : DeviceEvent
	{
		/// <summary>
		/// Nothing in this class fills Reason; whoever raises the event must set it.
		/// </summary>
		public BatteryTestFailReason Reason { get; set; }

		#region  ISolroviaMessage Members
		public override string EventName
		{
			get
			{
				return "BatteryTestFail";
			}
		}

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
