/*
 * Status for Device8303PowerSupply hardware. It holds power and battery flags values plus bool
 * faults for temperature, charger and fuse, and a test-in-progress marker.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;


namespace Solrovia.Events.EventsCommon.Status.Device
{
    public sealed class Device8303PowerSupplyEventState : DeviceEventState
    {
        public override HardwareType HardwareType => HardwareType.Device8303PowerSupply;



        [Category("Fault")]
        [DefaultValue(PowerFailState.None)]
        public PowerFailState PowerFail { get; set; }

        [Category("Fault")]
        public bool TemperatureFail { get; set; }

        [Category("Fault")]
        public bool BatteryChargerFail { get; set; }

        [Category("Fault")]
        [DefaultValue(BatteryFailState.None)]
        public BatteryFailState BatteryFail { get; set; }

        [Category("Fault")]
        public bool FuseFail { get; set; }

        /// <summary>
        /// BatteryTestInProgress has no Category tag, unlike every other property added in this
        /// class.
        /// </summary>
        public bool BatteryTestInProgress { get; set; }
    }
}
