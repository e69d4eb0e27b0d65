using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a mezzanine output (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.DeviceMezzanineOutput"/>:<see cref="EventType.Event"/>).
    /// Note that a separate instance of this object exists for each mezzanine output node.
    /// </summary>
    public class DeviceMezzanineOutputEventState : DeviceEventState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.DeviceMezzanineOutput;
    }
}
