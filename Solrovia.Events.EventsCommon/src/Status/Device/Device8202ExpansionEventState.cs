using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a 8202 expansion device (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.Device8202Expansion"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each 8202 expansion node.
    /// </summary>
    public sealed class Device8202ExpansionEventState : DeviceEventState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.Device8202Expansion;
    }
}
