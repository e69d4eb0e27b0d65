/*
 * Restorable open-circuit test event tied to an area and an input category, reported at Activity
 * level.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class OpenCircuitTestEvent : RestorableEventMessageBase, IEventContainsArea, IEventContainsInputType
    {
        public override string EventName => "OpenCircuitTest";

        /// <summary>
        /// Zero is the declared default, used when no area is set.
        /// </summary>
        [DefaultValue(0)]
        public int AreaId { get; set; }

        public InputCategory InputType { get; set; }

        public override EventLevel Level => EventLevel.Activity;
    }
}
