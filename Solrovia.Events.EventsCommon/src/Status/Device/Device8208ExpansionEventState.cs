using Solrovia.Core.Contracts;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a 8208 expansion device (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.Device8208Expansion"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each 8208 expansion node.
    /// </summary>
    public sealed class Device8208ExpansionEventState : DeviceEventState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.Device8208Expansion;
        /// <summary>
        /// Gets or sets a value indicating whether the device has a fuse fail or not.
        /// </summary>
        [DefaultValue(false)]
        public bool FuseFail { get; set; }
    }
}
