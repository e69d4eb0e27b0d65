using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a 1065 EFM device (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.Device1065Efm"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each 1065 EFM node.
    /// </summary>
    public sealed class Device1065EFMEventState : DeviceEventState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.Device1065Efm;
    }
}
