/*
 * Device8209Expansion status that holds only a SignalFail flags value; for example, Fail | Low = 3
 * reports both.
 */
using System.ComponentModel;
using Solrovia.Core.Contracts;


namespace Solrovia.Events.EventsCommon.Status.Device
{
    public sealed class Device8209ExpansionEventState : DeviceEventState
    {
        public override HardwareType HardwareType => HardwareType.Device8209Expansion;


        [DefaultValue(SignalFailState.None)]
        public SignalFailState SignalFail { get; set; }
    }
}
