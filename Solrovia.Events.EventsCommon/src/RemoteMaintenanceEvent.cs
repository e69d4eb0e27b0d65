/*
 * Reports a basic-level "RemoteMaintenance" device event that summarises a device's condition as a
 * set of independent true/false flags, plus the times it was last armed and disarmed.
 */
namespace Solrovia.Events.EventsCommon
{
	using System.ComponentModel;

	using Solrovia.Core.Attributes;
	using Solrovia.Core.Contracts;

	public class RemoteMaintenanceEvent : DeviceEvent, IEventMessage
    {
        #region  IEventMessage Members

        public override string EventName
        {
            get
            {
                return "RemoteMaintenance";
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

        /// <summary>
        /// Every flag below is false unless it is set, and DefaultValue(false) states that starting
        /// value without assigning it. Because the flags are independent booleans, any mix of them
        /// can be true at the same time.
        /// </summary>
        [DefaultValue(false)]
        public bool TamperDetected { get; set; }

        [DefaultValue(false)]
        public bool OfflineDetected { get; set; }

        [DefaultValue(false)]
        public bool TroubleDetected { get; set; }

        [DefaultValue(false)]
        public bool DetectorsOnSoak { get; set; }

        [DefaultValue(false)]
        public bool DetectorsIsolated { get; set; }

        [DefaultValue(false)]
        public bool PirNotTriggered { get; set; }

        [DefaultValue(false)]
        public bool MaskingDetected { get; set; }

        [DefaultValue(false)]
        public bool RangeReductionDetected { get; set; }

        [DefaultValue(false)]
        public bool PointNotTested { get; set; }

        [DefaultValue(false)]
        public bool PointTerminationDrift { get; set; }

        /// <summary>
        /// The primary, secondary and tertiary path faults are separate flags, so a fault on more
        /// than one communications path can be reported in a single event.
        /// </summary>
        [DefaultValue(false)]
        public bool PrimaryCommunicationsPathFault { get; set; }

        [DefaultValue(false)]
        public bool SecondaryCommunicationsPathFault { get; set; }

        [DefaultValue(false)]
        public bool TertiaryCommunicationsPathFault { get; set; }

        [DefaultValue(false)]
        public bool DeviceLoopProblems { get; set; }

        [DefaultValue(false)]
        public bool PowerSupplyFault { get; set; }

        [DefaultValue(false)]
        public bool BatteryFault { get; set; }

        [DefaultValue(false)]
        public bool OnboardLithiumBatteryFault { get; set; }

        /// <summary>
        /// LastArmed and LastDisarmed have no default attribute; when they are not set, they hold
        /// DateTime.MinValue, the default value of DateTime.
        /// </summary>
        public System.DateTime LastArmed { get; set; }

        public System.DateTime LastDisarmed { get; set; }
    }
}
