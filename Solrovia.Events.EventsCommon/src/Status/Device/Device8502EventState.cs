using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a 8502 device (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.Device8502Dc"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each 8502 node.
    /// </summary>
    public sealed class Device8502EventState : DeviceEventState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.Device8502Dc;
    }
}
