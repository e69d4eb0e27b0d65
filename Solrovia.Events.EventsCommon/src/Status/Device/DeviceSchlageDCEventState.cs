using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a Schlage DC device (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.DeviceSchlageDC"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each Schlage DC node.
    /// </summary>
    public sealed class DeviceSchlageDCEventState : DeviceEventState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.DeviceSchlageDC;
    }
}
