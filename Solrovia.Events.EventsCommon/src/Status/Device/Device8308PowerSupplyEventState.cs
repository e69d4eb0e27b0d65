using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a 8308 PSU device (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.Device8308Power"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each 8308 PSU node.
    /// </summary>
    public sealed class Device8308PowerSupplyEventState : DeviceEventState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.Device8308Power;
        /// <summary>
        /// Gets or sets a value indicating whether the device has a power fail or not.
        /// </summary>
        [Category("Fault")]
        [DefaultValue(PowerFailState.None)]
        public PowerFailState PowerFail { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the device has a temperature fail or not.
        /// </summary>
        [Category("Fault")]
        public bool TemperatureFail { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the battery charge has failed or not.
        /// </summary>
        [Category("Fault")]
        public bool BatteryChargerFail { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the battery has failed or not.
        /// </summary>
        [Category("Fault")]
        [DefaultValue(BatteryFailState.None)]
        public BatteryFailState BatteryFail { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the device has a fuse failure or not.
        /// </summary>
        [Category("Fault")]
        public bool FuseFail { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the devices' battery is being tested or not.
        /// </summary>
        public bool BatteryTestInProgress { get; set; }
    }
}
