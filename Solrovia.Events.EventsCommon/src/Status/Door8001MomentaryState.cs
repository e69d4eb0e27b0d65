/*
 * A momentary door node state with one flag for each kind of access grant or denial, plus flags
 * for a pending dual entry and for access not taken. Only three flags carry a Category attribute:
 * AccessGrantedUnderDuress under Assault, and the in/out and passback denials under AccessControl.
 * Each flag is an independent bool, so nothing here stops several grants and denials from being
 * set at once.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public sealed class Door8001MomentaryState : NodeStateBase
    {

        public override NodeCategory Category => NodeCategory.Door;

        /// <summary>
        /// Access is a separate flag from AccessGranted, so the two can be set independently of
        /// each other.
        /// </summary>
        public bool Access { get; set; }

        public bool AccessGranted { get; set; }

        [Category("Assault")]
        public bool AccessGrantedUnderDuress { get; set; }

        public bool AccessGrantedEgress { get; set; }

        public bool AccessGrantedPendingCommand { get; set; }

        public bool AccessGrantedPinOnly { get; set; }

        public bool AccessGrantedTimeAndAttendanceEntry { get; set; }

        public bool AccessGrantedTimeAndAttendanceExit { get; set; }

        public bool AccessDeniedAlarmSetInArea { get; set; }

        public bool AccessDeniedReaderBlocked { get; set; }

        public bool AccessDeniedCardBlocked { get; set; }

        /// <summary>
        /// AccessDeniedCardCounterZero appears only in this door state and in neither elevator
        /// momentary state.
        /// </summary>
        public bool AccessDeniedCardCounterZero { get; set; }

        public bool AccessDeniedCardExpired { get; set; }

        public bool AccessDeniedCardLost { get; set; }

        public bool AccessDeniedCardTypeBlocked { get; set; }

        public bool AccessDeniedInterlocked { get; set; }

        public bool AccessDeniedCardCanceled { get; set; }

        /// <summary>
        /// The in/out and passback denials are the only denial flags here that are given a group.
        /// </summary>
        [Category("AccessControl")]
        public bool AccessDeniedInOutError { get; set; }

        [Category("AccessControl")]
        public bool AccessDeniedPassbackError { get; set; }

        public bool AccessDeniedInvalidDayType { get; set; }

        public bool AccessDeniedInvalidDualEntry { get; set; }

        public bool AccessDeniedInvalidModeChange { get; set; }

        public bool AccessDeniedInvalidPin { get; set; }

        public bool AccessDeniedInvalidReader { get; set; }

        public bool AccessDeniedInvalidSecurityLevel { get; set; }

        public bool AccessDeniedScheduleInvalid { get; set; }

        public bool AccessDeniedMaxCardTypeCount { get; set; }

        public bool AccessDeniedEscortRequired { get; set; }

        public bool AccessDeniedCardNotProgrammed { get; set; }

        public bool AccessDeniedPinOnly { get; set; }

        public bool AccessDeniedSupervisorError { get; set; }

        /// <summary>
        /// DualEntryPending and AccessNotTaken are neither grants nor denials, and they sit outside
        /// the AccessGranted and AccessDenied naming.
        /// </summary>
        public bool DualEntryPending { get; set; }

        public bool AccessNotTaken { get; set; }

    }
}
