/*
 * Status record for Device1076DC hardware that adds one internal battery fault flag.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;


namespace Solrovia.Events.EventsCommon.Status.Device
{
    public sealed class Device1076DCEventState : DeviceEventState
    {
        public override HardwareType HardwareType => HardwareType.Device1076DC;

        /// <summary>
        /// DefaultValue is metadata only; the bool starts false either way.
        /// </summary>
        [Category("Fault")]
        [DefaultValue(false)]
        public bool InternalBatteryFail { get; set; }
    }
}
