using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a mezzanine input (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.DeviceMezzanineInput"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each mezzanine input node.
    /// </summary>
    public class DeviceMezzanineInputEventState : DeviceEventState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.DeviceMezzanineInput;
    }
}
