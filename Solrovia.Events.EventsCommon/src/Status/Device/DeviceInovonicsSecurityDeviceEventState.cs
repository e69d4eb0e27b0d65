using Solrovia.Core.Contracts;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of an inovonics security device state (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.DeviceInovonicsSecurityDevice"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each inovonics security device node.
    /// </summary>
    public class DeviceInovonicsSecurityDeviceEventState : DeviceEventState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.DeviceInovonicsSecurityDevice;

        /// <summary>
        /// Gets or sets a value indicating whether the device requires sensor cleaning or not.
        /// </summary>
        [DefaultValue(false)]
        public bool SensorCleanRequired { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the device's internal batter is low or not.
        /// </summary>
        [DefaultValue(false)]
        public bool InternalBatteryLow { get; set; }
        /// <summary>
        /// Gets or sets a value indicating the device signal level.
        /// </summary>
        [DefaultValue(0)]
        public int SignalLevel { get; set; }
        /// <summary>
        /// Gets or sets a value indicating the device signal margin.
        /// </summary>
        [DefaultValue(0)]
        public int SignalMargin { get; set; }
    }
}
