/*
 * Restorable duress event tied to an area whose id defaults to zero, reported at Alarm level under
 * the name Duress.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class DuressEvent : RestorableEventMessageBase,IEventContainsArea
    {
        public override string EventName => "Duress";

        [DefaultValue(0)]
        public int AreaId { get; set; }

        /// <summary>
        /// Gets the event level
        /// </summary>
        public override EventLevel Level => EventLevel.Alarm;
    }
}
