using System.ComponentModel;
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Event class for open events
    /// </summary>
    [Event]
    public class OpenEvent : RestorableEventMessageBase , IEventContainsArea
    {
        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "Open";

        /// <summary>
        /// DefaultValue(0) matches the int default, so an unset AreaId reads as 0 and is
        /// indistinguishable from area 0.
        /// </summary>
        [DefaultValue(0)]
        public int AreaId { get; set; }

        /// <summary>
        /// Gets the event level
        /// </summary>
        public override EventLevel Level => EventLevel.Activity;
    }
}
