using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a 8603 device (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.Device8603Dc"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each 8603 node.
    /// </summary>
    public sealed class Device8603DCEventState : DeviceEventState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.Device8603Dc;

        /// <summary>
        /// Gets or sets a value indicating whether the device has a battery failure or not.
        /// </summary>
        [Category("Fault")]
        [DefaultValue(BatteryFailState.None)]
        public BatteryFailState BatteryFail { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the device has a power failure or not.
        /// </summary>
        [Category("Fault")]
        [DefaultValue(PowerFailState.None)]
        public PowerFailState PowerFail { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the device has a fault in the battery charger or not.
        /// </summary>
        [Category("Fault")]
        [DefaultValue(false)]
        public bool BatteryChargerFail { get; set; }
    }
}
