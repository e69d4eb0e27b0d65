/*
 * Device event published as GmsConnect and reported at Activity level.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class GmsConnectEvent : DeviceEvent
    {
        public override string EventName => "GmsConnect";

        public override EventLevel Level => EventLevel.Activity;
    }
}
