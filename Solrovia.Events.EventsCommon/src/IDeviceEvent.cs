/*
 * Marks an event that reports which hardware type produced it.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    public interface IDeviceEvent
    {
        HardwareType HardwareType { get; set; }
    }
}
