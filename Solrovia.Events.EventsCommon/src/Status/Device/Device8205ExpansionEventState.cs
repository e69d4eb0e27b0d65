/*
 * Device8205Expansion status whose only added field is a fuse fault flag, which starts false.
 */
using System.ComponentModel;
using Solrovia.Core.Contracts;


namespace Solrovia.Events.EventsCommon.Status.Device
{
    public sealed class Device8205ExpansionEventState : DeviceEventState
    {
        public override HardwareType HardwareType => HardwareType.Device8205Expansion;


        [DefaultValue(false)]
        public bool FuseFail { get; set; }
    }
}
