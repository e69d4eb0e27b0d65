using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon.Status
{
    /// <summary>
    /// Represents the state of a hardware device (<see cref="NodeCategory.Device"/>:0:<see cref="EventType.Event"/>).
    /// </summary>
    public abstract class DeviceEventState : NodeStateBase
    {
        /// <summary>
        /// Node category that this class is used to describe.
        /// </summary>
        public sealed override NodeCategory Category => NodeCategory.Device;
        /// <summary>
        /// Gets or sets a value indicating whether the device is offline or not.
        /// </summary>
        [Category("Communication")]
        [DefaultValue(false)]
        public bool Offline { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the device is tampered with or not.
        /// </summary>
        [Category("Tamper")]
        [DefaultValue(false)]
        public bool Tamper { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether a substitution on the device has occurred or not.
        /// </summary>
        [DefaultValue(false)]
        public bool Substitution { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the device has latched or isolated.
        /// </summary>
        [DefaultValue(default(EventSourceLatchOrIsolateType))]
        public EventSourceLatchOrIsolateType Isolate { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether the device has latched or isolated.
        /// </summary>
        [DefaultValue(default(EventSourceLatchOrIsolateType))]
        public EventSourceLatchOrIsolateType Latch { get; set; }

        /// <summary>
        /// Gets the type of hardware that this event state applies to.
        /// </summary>
        public abstract HardwareType HardwareType { get; }
    }
}
