/*
 * Device event published under the name DatabaseDenied and reported at Alarm level.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class DatabaseDeniedEvent : DeviceEvent 
    {
        public override string EventName => "DatabaseDenied";

        public override EventLevel Level => EventLevel.Alarm;
    }
}
