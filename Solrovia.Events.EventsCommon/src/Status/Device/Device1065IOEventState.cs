using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a 1065 IO device (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.Device1065Io"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each 1065 IO node.
    /// </summary>
    public sealed class Device1065IOEventState : DeviceEventState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.Device1065Io;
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
