/*
 * Restorable event published as KeySwitch and reported at Alarm level.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class KeySwitchEvent : RestorableEventMessageBase
    {
        public override string EventName => "KeySwitch";

        public override EventLevel Level => EventLevel.Alarm;
    }
}
