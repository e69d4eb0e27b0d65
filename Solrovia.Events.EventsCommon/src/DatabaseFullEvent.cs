/*
 * Restorable device event published as DatabaseFull and reported at Alarm level.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class DatabaseFullEvent : RestorableDeviceEvent 
    {
        public override string EventName => "DatabaseFull";

        public override EventLevel Level => EventLevel.Alarm;
    }
}
