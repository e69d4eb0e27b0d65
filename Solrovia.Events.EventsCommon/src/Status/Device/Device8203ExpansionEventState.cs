/*
 * Device8203Expansion status whose only added field is a fuse fault flag, which starts false.
 */
using System.ComponentModel;
using Solrovia.Core.Contracts;


namespace Solrovia.Events.EventsCommon.Status.Device
{
    public sealed class Device8203ExpansionEventState : DeviceEventState
    {
        public override HardwareType HardwareType => HardwareType.Device8203Expansion;


        [DefaultValue(false)]
        public bool FuseFail { get; set; }
    }
}
