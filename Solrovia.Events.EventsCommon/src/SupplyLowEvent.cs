/*
 * A restorable device event named "SupplyLow" at trouble level, marked obsolete in favour of
 * PowerFailEvent.
 */
using System;
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
    [Obsolete("Please use PowerFailEvent")]
    public class SupplyLowEvent : RestorableDeviceEvent
    {
        public override string EventName => "SupplyLow";


        public override EventLevel Level => EventLevel.Trouble;
    }
}
