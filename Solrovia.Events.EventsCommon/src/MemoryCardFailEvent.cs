/*
 * Device event published as MemoryCardFail and reported at Trouble level.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class MemoryCardFailEvent : DeviceEvent
    {
        public override string EventName => "MemoryCardFail";

        public override EventLevel Level => EventLevel.Trouble;
    }
}
