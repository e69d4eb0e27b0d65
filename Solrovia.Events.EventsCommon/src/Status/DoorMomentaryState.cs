using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;
using System.ComponentModel;

namespace Solrovia.Events.EventsCommon.Status
{
    /// <summary>
    /// Represents the state of a door that has a momentary link to an Access authority (<see cref="NodeCategory.Door"/>:<see cref="NodeType.Access"/>:<see cref="EventType.Momentary"/>).
    /// Note that a separate instance of this object exists for each door node.
    /// </summary>
    public sealed class DoorMomentaryState : NodeStateBase
    {
        /// <summary>
        /// Node category that this class is used to describe. DoorEventState returns the same Door
        /// category, so Category alone cannot tell a door's momentary state from its event state;
        /// the concrete type must be checked as well.
        /// </summary>
        public override NodeCategory Category => NodeCategory.Door;

        /// <summary>
        /// Gets or sets a value indicating whether an Egress Access Granted has occurred (egress reader is closed) at this node.
        /// </summary>
        public bool AccessGrantedEgress { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Egress Access Denied has occurred (egress reader is open) at this node.
        /// </summary>
        public bool AccessDeniedEgress { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Egress Access Not Taken (egress contact shut) has occurred at this node.
        /// </summary>
        public bool EgressAccessNotTaken { get; set; } = false;
        /// <summary>
        /// Gets or sets a value indicating whether an Egress Access Taken (egress contact open) has occurred at this node.
        /// </summary>
        public bool EgressAccessTaken { get; set; } = false;
        /// <summary>
        /// Gets or sets a value indicating whether an Access Granted has occurred at this node.
        /// </summary>
        public bool AccessGranted { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Denied Card Blocked has occurred at this node.
        /// </summary>
        public bool AccessDeniedCardBlocked { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Denied Card Expired has occurred at this node.
        /// </summary>
        public bool AccessDeniedCardExpired { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Denied Card Lost has occurred at this node.
        /// </summary>
        public bool AccessDeniedCardLost { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Denied Card Cancelled has occurred at this node.
        /// </summary>
        public bool AccessDeniedCardCancelled { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Denied User Invalid has occurred at this node.
        /// </summary>
        public bool AccessDeniedUserInvalid { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Denied Card Not Programmed has occurred at this node.
        /// </summary>
        public bool AccessDeniedCardNotProgrammed { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Denied Reader Invalid has occurred at this node.
        /// </summary>
        public bool AccessDeniedReaderInvalid { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Denied Schedule Invalid has occurred at this node.
        /// </summary>
        public bool AccessDeniedScheduleInvalid { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Denied Reader Blocked has occurred at this node.
        /// </summary>
        public bool AccessDeniedReaderBlocked { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Denied Invalid Pin has occurred at this node.
        /// </summary>
        public bool AccessDeniedInvalidPin { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Denied Door Interlocked has occurred at this node.
        /// </summary>
        public bool AccessDeniedDoorInterlocked { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Denied Egress Interlocked has occurred at this node.
        /// </summary>
        public bool AccessDeniedEgressInterlocked { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Denied Invalid Dual Entry has occurred at this node.
        /// </summary>
        public bool AccessDeniedInvalidDualEntry { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Denied Invalid Triple Entry has occurred at this node.
        /// </summary>
        public bool AccessDeniedInvalidTripleEntry { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Denied Anti Passback has occurred at this node.
        /// </summary>
        [Category("AccessControl")]
        public bool AccessDeniedAntiPassback { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Granted Anti Passback has occurred at this node.
        /// </summary>
        [Category("AccessControl")]
        public bool AccessGrantedAntiPassback { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Granted Duress has occurred at this node.
        /// </summary>
        [Category("Assault")]
        public bool AccessGrantedDuress { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Granted Dual Entry has occurred at this node.
        /// </summary>
        public bool AccessGrantedDualEntry { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Granted Triple Entry has occurred at this node.
        /// </summary>
        public bool AccessGrantedTripleEntry { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Taken (Contact Open) has occurred at this node.
        /// </summary>
        public bool AccessTaken { get; set; } = false;
        /// <summary>
        /// Gets or sets a value indicating whether an Access Taken Dual Entry (Contact Open) has occurred at this node.
        /// </summary>
        public bool AccessTakenDualEntry { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Taken Triple Entry (Contact Open) has occurred at this node.
        /// </summary>
        public bool AccessTakenTripleEntry { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Not Taken (Contact Shut) has occurred at this node.
        /// </summary>
        public bool AccessNotTaken { get; set; } = false;
        /// <summary>
        /// Gets or sets a value indicating whether an Access Not Taken Dual Entry (Contact Shut) has occurred at this node.
        /// </summary>
        public bool AccessNotTakenDualEntry { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether an Access Not Taken Triple Entry (Contact Shut) has occurred at this node.
        /// </summary>
        public bool AccessNotTakenTripleEntry { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a Dual Entry is pending at this node.
        /// </summary>
        [DefaultValue(false)]
        public bool DualEntryPending { get; set; } = false;
        /// <summary>
        /// Gets or sets a value indicating whether a Triple Entry is pending at this node.
        /// </summary>
        [DefaultValue(false)]
        public bool TripleEntryPending { get; set; } = false;
    }
}
