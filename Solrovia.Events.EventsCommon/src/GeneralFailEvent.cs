/*
 * Restorable device event published as GeneralFail and reported at Trouble level.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class GeneralFailEvent : RestorableDeviceEvent 
    {
        public override string EventName => "GeneralFail";

        public override EventLevel Level => EventLevel.Trouble;
    }
}
