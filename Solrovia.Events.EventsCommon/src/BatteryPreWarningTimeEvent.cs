/*
 * Reports a "BatteryPreWarningTime" warning that derives from DeviceEvent rather than
 * RestorableDeviceEvent.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class BatteryPreWarningTimeEvent : DeviceEvent
	{
		#region  ISolroviaMessage Members

		public override string EventName
		{
			get
			{
				return "BatteryPreWarningTime";
			}
		}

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
