/*
 * AperioHub status that adds one internal battery fault flag, which starts false as its
 * DefaultValue states.
 */
using System.ComponentModel;
using Solrovia.Core.Contracts;


namespace Solrovia.Events.EventsCommon.Status.Device
{
    public sealed class DeviceAperioHubEventState : DeviceEventState
    {
        public override HardwareType HardwareType => HardwareType.AperioHub;

        [DefaultValue(false)]
        public bool InternalBatteryFail { get; set; }
    }
}
