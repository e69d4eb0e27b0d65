/*
 * A restorable device event named "Xoff", reported at fault level, with no fields of its own.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Events.EventsCommon
{
    public class XoffEvent : RestorableDeviceEvent
    {
        public override string EventName => "Xoff";

        public override EventLevel Level => EventLevel.Fault;
    }
}
