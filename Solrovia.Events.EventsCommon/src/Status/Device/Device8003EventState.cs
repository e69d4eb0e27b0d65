/*
 * Standing status for Device8003 hardware. It holds power, battery and charger faults, reporting
 * failures for each connection table, LAN disconnect, software download state and database
 * capacity. Every added property declares a DefaultValue that matches its starting value.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;


namespace Solrovia.Events.EventsCommon.Status.Device
{
    public sealed class Device8003EventState : DeviceEventState
    {
        public override HardwareType HardwareType => HardwareType.Device8003;

        /// <summary>
        /// A Flags value: Fail | Low = 3 reports both at once, and 0 reads as None, NoChange or
        /// Normal.
        /// </summary>
        [Category("Fault")]
        [DefaultValue(PowerFailState.None)]
        public PowerFailState PowerFail { get; set; }

        [Category("Fault")]
        [DefaultValue(false)]
        public bool InternalBatteryFail { get; set; }

        [Category("Communication")]
        [DefaultValue(false)]
        public bool ReportingFail { get; set; }

        /// <summary>
        /// ReportingFailConnectionTable1 and ReportingFailConnectionTable2 are held apart from the
        /// overall ReportingFail flag.
        /// </summary>
        [Category("Communication")]
        [DefaultValue(false)]
        public bool ReportingFailConnectionTable1 { get; set; }

        [Category("Communication")]
        [DefaultValue(false)]
        public bool ReportingFailConnectionTable2 { get; set; }

        [DefaultValue(SoftwareDownloadState.None)]
        public SoftwareDownloadState SoftwareDownload { get; set; }

        [Category("Fault")]
        [DefaultValue(false)]
        public bool BatteryChargerFail { get; set; }

        /// <summary>
        /// BatteryFail is a Flags value that starts at None (0); for example, Fail | High = 5.
        /// </summary>
        [Category("Fault")]
        [DefaultValue(BatteryFailState.None)]
        public BatteryFailState BatteryFail { get; set; }

        [Category("Communication")]
        [DefaultValue(false)]
        public bool LanDisconnect { get; set; }

        /// <summary>
        /// DatabaseFull and DatabaseNearFull have no Category tag here, unlike in
        /// Device8001MomentaryState.
        /// </summary>
        [DefaultValue(false)]
        public bool DatabaseFull { get; set; }

        [DefaultValue(false)]
        public bool DatabaseNearFull { get; set; }
    }
}
