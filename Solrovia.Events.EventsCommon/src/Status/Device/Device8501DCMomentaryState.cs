using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a 8501 device (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.Device8501Dc"/>:<see cref="EventType.Momentary"/>).
    /// Note that a separate instance of this object exists for each 8501 node.
    /// </summary>
    public sealed class Device8501DCMomentaryState : DeviceMomentaryState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.Device8501Dc;
    }
}
