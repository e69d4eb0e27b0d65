/*
 * A momentary reader node state with an inactivity-timeout denial flag and a set of grant and deny
 * flags prefixed Legacy. Only the two anti-passback flags, grouped under AccessControl, and the
 * duress grant, grouped under Assault, carry a Category attribute.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public sealed class ReaderMomentaryState : NodeStateBase
    {
        public override NodeCategory Category => NodeCategory.Reader;

        public bool AccessDeniedInactivityTimeout { get; set; }

        public bool LegacyAccessGranted { get; set; }

        public bool LegacyAccessDeniedCardBlocked { get; set; }

        public bool LegacyAccessDeniedCardExpired { get; set; }

        public bool LegacyAccessDeniedCardNotProgrammed { get; set; }

        public bool LegacyAccessDeniedScheduleInvalid { get; set; }

        public bool LegacyAccessDeniedReaderBlocked { get; set; }

        /// <summary>
        /// The grant and the denial forms of anti-passback share the AccessControl group.
        /// </summary>
        [Category("AccessControl")]
        public bool LegacyAccessDeniedAntiPassback { get; set; }

        [Category("AccessControl")]
        public bool LegacyAccessGrantedAntiPassback { get; set; }

        [Category("Assault")]
        public bool LegacyAccessGrantedDuress { get; set; }
    }
}
