using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a TC-DC door controller (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.DeviceTimeConDC"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each TC-DC node.
    /// </summary>
    public sealed class DeviceTimeConDCEventState : DeviceEventState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.DeviceTimeConDC;
    }
}
