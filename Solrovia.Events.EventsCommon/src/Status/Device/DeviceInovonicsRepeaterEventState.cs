using Solrovia.Core.Contracts;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of an inovonics repeater (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.DeviceInovonicsRepeater"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each inovonics repeater node.
    /// </summary>
    public class DeviceInovonicsRepeaterEventState : DeviceEventState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.DeviceInovonicsRepeater;

        /// <summary>
        /// Gets or sets a value indicating whether the device has an internal battery low or not.
        /// </summary>
        [DefaultValue(false)]
        public bool InternalBatteryLow { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the device has a receiver jam or not.
        /// </summary>
        [DefaultValue(false)]
        public bool ReceiverJammed { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the device has a power fail or not.
        /// </summary>
        [DefaultValue(PowerFailState.None)]
        public PowerFailState PowerFail { get; set; }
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
