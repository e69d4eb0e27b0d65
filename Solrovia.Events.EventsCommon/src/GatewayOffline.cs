/*
 * Reports a restorable device event at error level with a latch status. The class name has no
 * "Event" suffix, but its name string is "GatewayOffline".
 */
namespace Solrovia.Events.EventsCommon
{
    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
    
    public class GatewayOffline : RestorableDeviceEvent, IEventSourceLatched
    {
        public override string EventName
        {
            get { return "GatewayOffline"; }
        }

        public EventSourceLatchStatus LatchStatus { get; set; }

        public override EventLevel Level
        {
            get { return EventLevel.ErrorEvent; }
        }
    }
}
