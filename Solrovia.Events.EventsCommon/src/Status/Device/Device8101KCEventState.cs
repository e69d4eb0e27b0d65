using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a 8101 KC device (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.Device8101Kc"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each 8101 KC node.
    /// </summary>
    public sealed class Device8101KCEventState : DeviceEventState
    {
        /// <summary>
        /// Hardware device type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.Device8101Kc;
    }
}
