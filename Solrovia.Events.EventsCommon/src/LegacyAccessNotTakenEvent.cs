/*
 * Access-not-taken event for a legacy card at a door, built on AccessEvent rather than the granted
 * base, giving facility, issue and code, at Activity level.
 */
using Solrovia.Core.Attributes;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class LegacyAccessNotTakenEvent : AccessEvent, ILegacyCardEvent, IEventContainsDoor
    {
        [DefaultValue(0)]
        public int DoorId { get; set; }
        public int Facility { get; set; }
        public int Issue { get; set; }
        public long Code { get; set; }

        public override string EventName => "LegacyAccessNotTaken";
        public override EventLevel Level => EventLevel.Activity;
    }
}
