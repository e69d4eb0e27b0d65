/*
 * Momentary conditions for Device8003 hardware, held as independent bools. Only Restart and
 * AlarmQueueFull carry a Category tag.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;


namespace Solrovia.Events.EventsCommon.Status.Device
{
    public sealed class Device8003MomentaryState : DeviceMomentaryState
    {
        public override HardwareType HardwareType => HardwareType.Device8003;

        public bool BatteryPreWarningTime { get; set; }

        /// <summary>
        /// System Warning
        /// </summary>
        [Category("SystemWarning")]
        public bool Restart { get; set; }

        public bool TimeChange { get; set; }

        /// <summary>
        /// Communication
        /// </summary>
        [Category("Communication")]
        public bool AlarmQueueFull { get; set; }

        /// <summary>
        /// Success and fail are separate bools, so nothing here stops both from being set at once.
        /// </summary>
        public bool CommunicationTestSuccess { get; set; }

        public bool CommunicationTestFail { get; set; }

        public bool ListenInDevice { get; set; }

        public bool RemoteMaintenance { get; set; }
    }
}
