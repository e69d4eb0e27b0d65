/*
 * Device8201Expansion status that holds a SignalFail flags value and a fuse fault flag.
 */
using System.ComponentModel;
using Solrovia.Core.Contracts;


namespace Solrovia.Events.EventsCommon.Status.Device
{
    public sealed class Device8201ExpansionEventState : DeviceEventState
    {
        public override HardwareType HardwareType => HardwareType.Device8201Expansion;


        /// <summary>
        /// Normal and None are both 0, so a zero value matches either name.
        /// </summary>
        [DefaultValue(SignalFailState.None)]
        public SignalFailState SignalFail { get; set; }

        [DefaultValue(false)]
        public bool FuseFail { get; set; }
    }
}
