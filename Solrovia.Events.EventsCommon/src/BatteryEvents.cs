// DEPRECATED - Use BatteryFailEvent for 'Low Battery' and 'Battery High'
namespace Solrovia.Events.EventsCommon
{
    using System;

    using Solrovia.Core.Attributes;

    /// <summary>
    /// Obsolete makes every use of this class compile with a warning that points to
    /// BatteryFailEvent. It still reports "BatteryHigh" at warning level as a restorable device
    /// event.
    /// </summary>
    [Obsolete("Please use BatteryFailEvent")]
    public class BatteryHighEvent : RestorableDeviceEvent
    {
        #region  ISolroviaMessage Members

        public override string EventName
        {
            get
            {
                return "BatteryHigh";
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

    /// <summary>
    /// This class is marked Obsolete in the same way as BatteryHighEvent and likewise points
    /// callers to BatteryFailEvent. Its name is "BatteryLow", also at warning level.
    /// </summary>
    [Obsolete("Please use BatteryFailEvent")]
    public class BatteryLowEvent : RestorableDeviceEvent
    {
        #region  ISolroviaMessage Members

        public override string EventName
        {
            get
            {
                return "BatteryLow";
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

	/// <summary>
	/// Unlike the two classes above, this one has no Obsolete attribute, so it compiles without a
	/// warning. It is its own restorable device event, "BatteryMissing", at warning level.
	/// </summary>
	public class BatteryMissingEvent : RestorableDeviceEvent
	{
        #region  ISolroviaMessage Members

		public override string EventName
		{
			get
			{
				return "BatteryMissing";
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
