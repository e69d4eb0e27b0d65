/*
 * Expired-card denial for a legacy card at a door, giving the card as facility, issue and code,
 * with the level inherited from AccessDeniedEvent.
 */
using Solrovia.Core.Attributes;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon
{
    [Event]
    public class LegacyAccessDeniedCardExpiredEvent : AccessDeniedEvent , ILegacyCardEvent , IEventContainsDoor
    {
        [DefaultValue(0)]
        public int DoorId { get; set; }
        public int Facility { get; set; }
        public int Issue { get; set; }
        public long Code { get; set; }

        public override string EventName => "LegacyAccessDeniedCardExpired";
    }
}
