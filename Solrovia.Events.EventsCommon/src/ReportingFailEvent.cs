/*
 * A restorable fault-level device event named "ReportingFail" that records its source latch status
 * and a connection table number, whose declared default is 1.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    public class ReportingFailEvent : RestorableDeviceEvent, IEventSourceLatched
    {

        [DefaultValue(1)]
        public int ConnectionTable { get; set; }
        public override string EventName => "ReportingFail";

        public EventSourceLatchStatus LatchStatus { get; set; }

        public override EventLevel Level => EventLevel.Fault;
    }
}
