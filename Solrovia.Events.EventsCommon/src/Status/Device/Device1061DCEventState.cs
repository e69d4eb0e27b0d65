/*
 * Status record that reports Device1061DC as its hardware type and adds no fields.
 */
using Solrovia.Core.Contracts;


namespace Solrovia.Events.EventsCommon.Status.Device
{
    public sealed class Device1061DCEventState : DeviceEventState
    {
        public override HardwareType HardwareType => HardwareType.Device1061DC;
    }
}
