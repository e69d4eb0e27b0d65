using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;


namespace Solrovia.Events.EventsCommon.Status.Device
{
    /// <summary>
    /// Battery, power and charger state for an 8501.
    /// </summary>
    public sealed class Device8501DCEventState : DeviceEventState
    {
        public override HardwareType HardwareType => HardwareType.Device8501DC;


        /// <summary>
        /// Fault, like BatteryChargerFail. A Flags enum, so several battery conditions can be set
        /// at once.
        /// </summary>
        [Category("Fault")]
        [DefaultValue(BatteryFailState.None)]
        public BatteryFailState BatteryFail { get; set; }

        [Category("Fault")]
        [DefaultValue(PowerFailState.None)]
        public PowerFailState PowerFail { get; set; }

        [Category("Fault")]
        [DefaultValue(false)]
        public bool BatteryChargerFail { get; set; }
    }
}
