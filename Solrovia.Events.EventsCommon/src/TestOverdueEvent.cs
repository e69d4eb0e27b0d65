/*
 * Restorable overdue test event tied to an area whose id defaults to zero, reported at Warning
 * rather than Trouble level.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class TestOverdueEvent : RestorableEventMessageBase, IEventContainsArea
    {
        public override string EventName => "TestOverdue";

        [DefaultValue(0)]
        public int AreaId { get; set; }

        public override EventLevel Level => EventLevel.Warning;
    }
}
