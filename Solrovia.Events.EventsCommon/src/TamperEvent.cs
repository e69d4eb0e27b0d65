/*
 * A restorable device event named "Tamper", reported at alarm level, that carries the latch status
 * of its source.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    public class TamperEvent : RestorableDeviceEvent, IEventSourceLatched
    {
        public override string EventName => "Tamper";


        public EventSourceLatchStatus LatchStatus { get; set; }

        public override EventLevel Level => EventLevel.Alarm;
    }
}
