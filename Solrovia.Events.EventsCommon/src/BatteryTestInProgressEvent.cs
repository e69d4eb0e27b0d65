/*
 * Describes a device event named "BatteryTestInProgress" at basic level, built on
 * RestorableDeviceEvent and adding no fields of its own.
 */
namespace Solrovia.Events.EventsCommon
{
	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

    /// <summary>
    /// DESCRIPTION: Battery Test in Progress
    /// </summary>
    public class BatteryTestInProgressEvent : RestorableDeviceEvent
    {
        #region  ISolroviaMessage Members

        /// <summary>
        /// The name string is fixed for this class, so changing it changes the name that every
        /// reader of EventName sees.
        /// </summary>
        public override string EventName
        {
            get
            {
                return "BatteryTestInProgress";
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
