/*
 * Access-granted event marked anti-passback for a legacy card at a door, giving the card as
 * facility, issue and code, and overriding the base level with Warning.
 */
using Solrovia.Core.Attributes;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class LegacyAccessGrantedAntiPassbackEvent : AccessGrantedEventBase, ILegacyCardEvent, IEventContainsDoor
    {
        [DefaultValue(0)]
        public int DoorId { get; set; }
        public int Facility { get; set; }
        public int Issue { get; set; }
        public long Code { get; set; }

        public override string EventName => "LegacyAccessGrantedAntiPassback";
        public override EventLevel Level => EventLevel.Warning;
    }
}
