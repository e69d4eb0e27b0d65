/*
 * A restorable device event named "TemperatureFail", reported at fault level, that carries the
 * latch status of its source.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    public class TemperatureFailEvent : RestorableDeviceEvent, IEventSourceLatched
    {
        public override string EventName => "TemperatureFail";


        public EventSourceLatchStatus LatchStatus { get; set; }

        public override EventLevel Level => EventLevel.Fault;
    }
}
