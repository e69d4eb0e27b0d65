/*
 * A momentary elevator node state with two floor numbers and a subset of the door's grant and deny
 * flags. Only AccessGrantedUnderDuress carries a Category attribute, and it is filed under
 * Assault.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public sealed class Elevator8001MomentaryState : NodeStateBase
    {
        public override NodeCategory Category => NodeCategory.Elevator;

        /// <summary>
        /// FloorChange and FloorChosen are plain ints with no range checks, and both read 0 when
        /// left unset.
        /// </summary>
        public int FloorChange { get; set; }

        public int FloorChosen { get; set; }

        public bool AccessGranted { get; set; }

        [Category("Assault")]
        public bool AccessGrantedUnderDuress { get; set; }

        public bool AccessGrantedPendingCommand { get; set; }

        public bool AccessGrantedPinOnly { get; set; }

        public bool AccessDeniedReaderBlocked { get; set; }

        public bool AccessDeniedCardBlocked { get; set; }

        public bool AccessDeniedCardExpired { get; set; }

        public bool AccessDeniedCardLost { get; set; }

        public bool AccessDeniedCardCanceled { get; set; }

        public bool AccessDeniedInvalidDayType { get; set; }

        public bool AccessDeniedInvalidPin { get; set; }

        public bool AccessDeniedInvalidReader { get; set; }

        public bool AccessDeniedScheduleInvalid { get; set; }

        public bool AccessDeniedEscortRequired { get; set; }

        public bool AccessDeniedCardNotProgrammed { get; set; }

        public bool AccessDeniedPinOnly { get; set; }
    }
}
