using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Events.EventsCommon;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Event class for device isolate events
    /// </summary>
    [Event]
    public sealed class DeviceIsolateEvent : FlagsDeviceEvent<EventSourceLatchOrIsolateType> , IEventContainsUser
    {
        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "Isolate";

        /// <summary>
        /// Gets the event level
        /// </summary>
        public override EventLevel Level => EventLevel.Activity;
    }
}
