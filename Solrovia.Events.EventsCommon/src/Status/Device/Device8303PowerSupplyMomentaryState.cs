using Solrovia.Core.Contracts;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a 8303 PSU device (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.Device8303Power"/>:<see cref="EventType.Momentary"/>).
    /// Note that a separate instance of this object exists for each 8303 PSU node.
    /// </summary>
    public sealed class Device8303PowerSupplyMomentaryState : DeviceMomentaryState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.Device8303Power;

        /// <summary>
        /// Gets or sets a value indicating whether the device is in the battery pre-warning time or not.
        /// </summary>
        public bool BatteryPreWarningTime { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the device has a battery test failure or not.
        /// </summary>
        public bool BatteryTestFail { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the device has had software downloaded, is trying to download or not.
        /// </summary>
        [DefaultValue(SoftwareDownloadState.None)]
        public SoftwareDownloadState SoftwareDownload { get; set; }
    }
}
