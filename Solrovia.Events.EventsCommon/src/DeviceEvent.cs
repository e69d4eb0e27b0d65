using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Base Event for any device event
    /// </summary>
    public abstract class DeviceEvent : EventMessageBase , IDeviceEvent
    {
        /// <summary>
        /// Gets or sets the hardware type
        /// </summary>
        public HardwareType HardwareType { get; set; }

        /// <summary>
        /// Every derived device event starts with Category Server; a derived constructor runs later
        /// and may override it.
        /// </summary>
        public DeviceEvent()
        {
            Category = NodeCategory.Server;
        }
    }
}
