/*
 * Device8204Expansion status that adds nothing beyond its fixed hardware type.
 */
using Solrovia.Core.Contracts;


namespace Solrovia.Events.EventsCommon.Status.Device
{
    public sealed class Device8204ExpansionEventState : DeviceEventState
    {
        public override HardwareType HardwareType => HardwareType.Device8204Expansion;
    }
}
