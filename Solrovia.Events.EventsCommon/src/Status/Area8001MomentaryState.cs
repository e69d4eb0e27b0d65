/*
 * A momentary area node state with flags for denied access, alarm-user timeout, restore, late
 * opening, closing and working, sonalert mute, ambush, exit error, log viewing, out-of-hours
 * access and security level. Flags with a Category attribute are grouped as Log, Intrusion,
 * Assault or AreaArmError, and five flags carry none.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public class Area8001MomentaryState : NodeStateBase
    {

        public override NodeCategory Category => NodeCategory.Area;


        public bool AccessDeniedInvalidPin { get; set; }

        public bool AccessDeniedInvalidUserOrPin { get; set; }

        public bool AlarmUserTimeout { get; set; }

        [Category("Log")]
        public bool AllRestore { get; set; }
        
        public bool InvalidUserOrPin { get; set; }

        [Category("Intrusion")]
        public bool LateToOpen { get; set; }

        [Category("Intrusion")]
        public bool LateToClose { get; set; }

        [Category("Log")]
        public bool LateWork { get; set; }

        [Category("Log")]
        public bool LateWorkVault { get; set; }

        [Category("Log")]
        public bool LateWorkExtended { get; set; }

        [Category("Log")]
        public bool SonalertMute { get; set; }

        [Category("Assault")]
        public bool AmbushOpen { get; set; }

        /// <summary>
        /// ExitError is the only flag here that is grouped under AreaArmError.
        /// </summary>
        [Category("AreaArmError")]
        public bool ExitError { get; set; }

        public bool ViewingLog { get; set; }

        [Category("Log")]
        public bool OutsideHoursAccess { get; set; }

        [Category("Log")]
        public bool ValidSecurityLevel { get; set; }        
    }
}
