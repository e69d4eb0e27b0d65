/*
 * A restorable device event named "SupplyHigh" at trouble level, marked obsolete in favour of
 * PowerFailEvent.
 */
using System;
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
    [Obsolete("Please use PowerFailEvent")]
    public class SupplyHighEvent : RestorableDeviceEvent
    {
        public override string EventName => "SupplyHigh";

        public override EventLevel Level => EventLevel.Trouble;
    }
}
