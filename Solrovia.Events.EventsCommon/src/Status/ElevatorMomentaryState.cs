/*
 * A momentary elevator node state, separate from the 8001 variant, with access grant and deny
 * flags and the chosen floor. Several names differ from that variant, for example
 * AccessGrantedDuress against AccessGrantedUnderDuress, so any code that maps between the two must
 * pair the names one by one.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public sealed class ElevatorMomentaryState : NodeStateBase
    {
        public override NodeCategory Category => NodeCategory.Elevator;

        public bool AccessGranted { get; set; }

        public bool AccessDeniedCardBlocked { get; set; }

        public bool AccessDeniedCardExpired { get; set; }

        public bool AccessDeniedCardLost { get; set; }

        public bool AccessDeniedCardCancelled { get; set; }

        public bool AccessDeniedUserInvalid { get; set; }

        public bool AccessDeniedCardNotProgrammed { get; set; }

        public bool AccessDeniedReaderInvalid { get; set; }

        public bool AccessDeniedScheduleInvalid { get; set; }

        public bool AccessDeniedReaderBlocked { get; set; }

        public bool AccessDeniedInvalidPin { get; set; }

        /// <summary>
        /// AccessGrantedDuress is the only flag here that is given a Category, and it is filed
        /// under Assault.
        /// </summary>
        [Category("Assault")]
        public bool AccessGrantedDuress { get; set; }

        public int FloorChosen { get; set; }
    }
}
