/*
 * Restorable device event published as DatabaseNearFull and reported at Alarm level.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class DatabaseNearFullEvent : RestorableDeviceEvent
    {
        public override string EventName => "DatabaseNearFull";

        public override EventLevel Level => EventLevel.Alarm;
    }
}
