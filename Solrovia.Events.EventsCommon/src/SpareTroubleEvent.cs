using Solrovia.Core.Attributes;
using Solrovia.Events.EventsCommon;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Restorable trouble event; DefaultValue(0) matches the int default, so an unset area reads 0.
    /// </summary>
    [Event]
    public class SpareTroubleEvent : RestorableEventMessageBase, IEventContainsArea
    {
        public override string EventName => "SpareTrouble";

        /// <summary>
        /// Gets or sets the id of the area
        /// </summary>
        [DefaultValue(0)]
        public int AreaId { get; set; }

        public override EventLevel Level => EventLevel.Trouble;
    }
}
