using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Represents the state of a 8101 DC device (<see cref="NodeCategory.Device"/>:<see cref="HardwareType.Device8101Dc"/>:<see cref="EventType.Momentary"/>).
    /// Note that a separate instance of this object exists for each 8101 DC node.
    /// </summary>
    public sealed class Device8101DCMomentaryState : DeviceMomentaryState
    {
        /// <summary>
        /// Hardware type that this class is used to describe.
        /// </summary>
        public override HardwareType HardwareType => HardwareType.Device8101Dc;

        /// <summary>
        /// Gets or sets a value indicating whether an 8101/S48 keypad has duress or not.
        /// </summary>
        public bool Duress { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an 8101/S48 keypad has denied access due to invalid pin or not.
        /// </summary>
        public bool AccessDeniedInvalidPin { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an 8101/S48 keypad has denied access due to schedule or not.
        /// </summary>
        public bool AccessDeniedOutOfSchedule { get; set; }
    }
}
