/*
 * Two field-less status records, one reporting Device8602DC and one reporting Device8601DC, that
 * differ only in hardware type.
 */
using Solrovia.Core.Contracts;


namespace Solrovia.Events.EventsCommon.Status.Device
{
    public sealed class Device8602DCEventState : DeviceEventState
    {
        public override HardwareType HardwareType => HardwareType.Device8602DC;
    }

    public sealed class Device8601DCEventState : DeviceEventState
    {
        public override HardwareType HardwareType => HardwareType.Device8601DC;
    }
}
