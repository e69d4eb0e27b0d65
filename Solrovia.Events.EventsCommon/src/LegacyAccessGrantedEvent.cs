/*
 * Access-granted event for a legacy card at a door, giving the card as facility, issue and code,
 * keeping the level of AccessGrantedEventBase.
 */
using Solrovia.Core.Attributes;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class LegacyAccessGrantedEvent : AccessGrantedEventBase, ILegacyCardEvent, IEventContainsDoor
    {
        [DefaultValue(0)]
        public int DoorId { get; set; }

        public int Facility { get; set; }
        public int Issue { get; set; }
        public long Code { get; set; }

        public override string EventName => "LegacyAccessGranted";
    }
}
