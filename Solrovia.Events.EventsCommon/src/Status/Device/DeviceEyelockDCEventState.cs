using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a Eyelock DC device (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.DeviceEyelockDC"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each Eyelock DC node.
    /// </summary>
    public sealed class DeviceEyelockDCEventState : DeviceEventState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.DeviceEyelockDC;
    }
}
