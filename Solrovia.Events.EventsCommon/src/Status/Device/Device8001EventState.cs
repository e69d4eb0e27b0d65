/*
 * Standing status for Device8001 hardware, set through public properties. It covers battery,
 * power, fuse, temperature and general faults, key switch tamper, reporting failure, license grace
 * period and software download state. Most of these properties are grouped by a Category tag.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon.Enums;


namespace Solrovia.Events.EventsCommon.Status.Device
{
    public sealed class Device8001EventState : DeviceEventState
    {
        public override HardwareType HardwareType => HardwareType.Device8001;

        /// <summary>
        /// General Fault
        /// </summary>
        [Category("Fault")]
        public bool BatteryMissing { get; set; }

        /// <summary>
        /// BatteryFail is a Flags value, so several conditions can combine; for example, Fail | Low
        /// = 3. It has no DefaultValue, but it still starts at None (0).
        /// </summary>
        [Category("Fault")]
        public BatteryFailState BatteryFail { get; set; }

        [Category("Test")]
        public bool BatteryTestInProgress { get; set; }

        /// <summary>
        /// A PowerFail value of 0 reads as None, NoChange or Normal, because all three equal 0.
        /// </summary>
        [Category("Fault")]
        [DefaultValue(PowerFailState.None)]
        public PowerFailState PowerFail { get; set; }

        [Category("Fault")]
        public bool SecondaryPowerFail { get; set; }

        [Category("Fault")]
        public bool InternalBatteryFail { get; set; }

        [Category("Fault")]
        public bool FuseFail { get; set; }

        [Category("Fault")]
        public bool GeneralFail { get; set; }


        /// <summary>
        /// This property has no Category tag. NotInGrace is 0, the same as the property's starting
        /// value.
        /// </summary>
        [DefaultValue(GracePeriodState.NotInGrace)]
        public GracePeriodState LicenseGracePeriod { get; set; }

        [Category("Tamper")]
        public bool KeySwitch { get; set; }

        [Category("Communication")]
        public bool ReportingFail { get; set; }

        /// <summary>
        /// SoftwareDownloadState has no Flags attribute. Its values run from 0 to 24, starting at
        /// None.
        /// </summary>
        [DefaultValue(SoftwareDownloadState.None)]
        public SoftwareDownloadState SoftwareDownload { get; set; }

        [Category("Fault")]
        public bool TemperatureFail { get; set; }
    }
}
