using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a mezzanine star coupler (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.DeviceMezzanineStarCoupler"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each mezzanine star coupler node.
    /// </summary>
    public class DeviceMezzanineStarCouplerEventState : DeviceEventState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.DeviceMezzanineStarCoupler;
    }
}
