/*
 * Access-granted event marked duress for a legacy card at a door, giving the card as facility,
 * issue and code, and overriding the base level with Alarm.
 */
using Solrovia.Core.Attributes;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class LegacyAccessGrantedDuressEvent : AccessGrantedEventBase, ILegacyCardEvent, IEventContainsDoor
    {
        [DefaultValue(0)]
        public int DoorId { get; set; }
        public int Facility { get; set; }
        public int Issue { get; set; }
        public long Code { get; set; }

        public override string EventName => "LegacyAccessGrantedDuress";
        public override EventLevel Level => EventLevel.Alarm;
    }
}
