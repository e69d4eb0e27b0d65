using Solrovia.Core.Contracts;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of an inovonics serial receiver (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.DeviceInovonicsSerialReceiver"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each inovonics serial receiver node.
    /// </summary>
    public class DeviceInovonicsSerialReceiverEventState : DeviceEventState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.DeviceInovonicsSerialReceiver;

        /// <summary>
        /// Gets or sets a value indicating whether the device has a receiver jam or not.
        /// </summary>
        [DefaultValue(false)]
        public bool ReceiverJammed { get; set; }
    }
}
