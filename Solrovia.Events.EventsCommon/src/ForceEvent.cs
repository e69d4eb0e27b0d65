using System.ComponentModel;
using Solrovia.Core.Attributes;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Event class for force events
    /// </summary>
    [Event]
    public class ForceEvent : RestorableEventMessageBase , IEventContainsArea
    {
        /// <summary>
        /// Gets the event name
        /// </summary>
        public override string EventName => "Force";

        /// <summary>
        /// DefaultValue(0) matches the int default, so an unset area reads as 0.
        /// </summary>
        [DefaultValue(0)]
        public int AreaId { get; set; }

        /// <summary>
        /// Alarm level, while OpenEvent, which also carries an area, is Activity.
        /// </summary>
        public override EventLevel Level => EventLevel.Alarm;
    }
}
