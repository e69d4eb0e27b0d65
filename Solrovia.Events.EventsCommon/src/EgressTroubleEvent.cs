/*
 * Restorable egress trouble event tied to an area whose id defaults to zero, reported at Trouble
 * level.
 */
using Solrovia.Core.Attributes;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class EgressTroubleEvent : RestorableEventMessageBase, IEventContainsArea
    {
        public override string EventName => "EgressTrouble";

        [DefaultValue(0)]
        public int AreaId { get; set; }

        public override EventLevel Level => EventLevel.Trouble;
    }
}
