/*
 * A restorable device event named "Offline", reported at fault level, that carries the latch
 * status of its source.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    public class OfflineEvent : RestorableDeviceEvent, IEventSourceLatched
    {
        public override string EventName => "Offline";


        public EventSourceLatchStatus LatchStatus { get; set; }

        public override EventLevel Level => EventLevel.Fault;
    }
}
