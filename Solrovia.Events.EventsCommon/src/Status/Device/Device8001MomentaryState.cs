/*
 * Momentary conditions for Device8001 hardware, one bool per condition. Most are tagged with a
 * Category such as SystemWarning, Communication, SystemError, AreaArmError, Fault, PreWarning or
 * Log.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;


namespace Solrovia.Events.EventsCommon.Status.Device
{
    public sealed class Device8001MomentaryState : DeviceMomentaryState
    {
        /// <summary>
        /// Always returns Device8001, whatever the instance state.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.Device8001;

        /// <summary>
        /// System Warning
        /// </summary>
        [Category("SystemWarning")]
        public bool Restart { get; set; }

        /// <summary>
        /// Communication
        /// </summary>
        [Category("Communication")]
        public bool AlarmQueueFull { get; set; }

        [Category("Communication")]
        public bool CommunicationPathTestFail { get; set; }

        [Category("SystemError")]
        public bool ConfigurationFail { get; set; }

        /// <summary>
        /// System Error
        /// </summary>
        [Category("SystemError")]
        public bool DatabaseDenied { get; set; }

        /// <summary>
        /// GmsConnect, MasterKeyUpdate, ConfigurationChange and CardDelete carry no Category tag,
        /// unlike the other flags in this class.
        /// </summary>
        public bool GmsConnect { get; set; }

        /// <summary>
        /// LicenseInvalid is the only flag in the Log category.
        /// </summary>
        [Category("Log")]
        public bool LicenseInvalid { get; set; }

        public bool MasterKeyUpdate { get; set; }

        public bool ConfigurationChange { get; set; }

        public bool CardDelete { get; set; }

        [Category("SystemError")]
        public bool EepromError { get; set; }

        /// <summary>
        /// FinalSetFail, AutoSetDevicesFail and DeviceIsolateOnModeChange make up the AreaArmError
        /// group.
        /// </summary>
        [Category("AreaArmError")]
        public bool FinalSetFail { get; set; }

        [Category("AreaArmError")]
        public bool AutoSetDevicesFail { get; set; }

        [Category("AreaArmError")]
        public bool DeviceIsolateOnModeChange { get; set; }

        [Category("Fault")]
        public bool PowerSupplyWarning { get; set; }

        /// <summary>
        /// System Error
        /// </summary>
        [Category("SystemError")]
        public bool DatabaseFull { get; set; }

        /// <summary>
        /// PreWarning
        /// </summary>
        [Category("PreWarning")]
        public bool DatabaseNearFull { get; set; }

        [Category("Fault")]
        public bool MemoryCardFail { get; set; }

        [Category("SystemError")]
        public bool SoftwareVersionError { get; set; }

        /// <summary>
        /// A plain bool; no BatteryTestFailReason is carried with it.
        /// </summary>
        [Category("Fault")]
        public bool BatteryTestFail { get; set; }
    }
}
