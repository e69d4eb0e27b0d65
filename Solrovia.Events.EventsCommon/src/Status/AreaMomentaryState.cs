/*
 * A momentary area node state of six flags covering arm failure, expiry of the alarm confirmation
 * timer, alarm cancel, an arming delay set by a user or failed, and late closing.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public class AreaMomentaryState : NodeStateBase
    {
        public override NodeCategory Category => NodeCategory.Area;

        /// <summary>
        /// Every flag is marked DefaultValue(false), which is the same as the starting value a bool
        /// property gets.
        /// </summary>
        [DefaultValue(false)]
        public bool ArmFail { get; set; }

        [DefaultValue(false)]
        public bool AlarmConfirmationTimerExpired { get; set; }

        [DefaultValue(false)]
        public bool AlarmCancel { get; set; }

        [DefaultValue(false)]
        public bool ArmingDelayedByUser { get; set; }

        [DefaultValue(false)]
        public bool ArmingDelayFailed { get; set; }

        [DefaultValue(false)]        
        public bool LateToClose { get; set; }
    }
}
