/*
 * Restorable strike trouble event tied to an area whose id defaults to zero, reported at Trouble
 * level.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class StrikeTroubleEvent : RestorableEventMessageBase , IEventContainsArea
    {
        public override string EventName => "StrikeTrouble";

        [DefaultValue(0)]
        public int AreaId { get; set; }

        public override EventLevel Level => EventLevel.Trouble;
    }
}
