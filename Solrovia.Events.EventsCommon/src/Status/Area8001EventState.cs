/*
 * An area node state made of boolean flags for disarm, restricted mode, the sub-modes, test,
 * duress and user log-on. Most flags carry a Category attribute that names a group such as Log,
 * Tamper or Assault, and UserLogOn carries none.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Core.Contracts.Status;

namespace Solrovia.Events.EventsCommon.Status
{
    public sealed class Area8001EventState : NodeStateBase
    {
        public override NodeCategory Category => NodeCategory.Area;

        [Category("Log")]
        public bool Disarm { get; set; }

        [Category("Log")]
        public bool ModeRestricted { get; set; }

        /// <summary>
        /// Test is grouped under Tamper, unlike the neighbouring mode flags, which are grouped
        /// under Log.
        /// </summary>
        [Category("Tamper")]
        public bool Test { get; set; }

        [Category("Log")]
        public bool SubModeEngineering { get; set; }

        [Category("Log")]
        public bool SubModeCleaner { get; set; }

        [Category("Log")]
        public bool SubModeAtm { get; set; }

        [Category("Log")]
        public bool SubModeGuard { get; set; }

        [Category("Log")]
        public bool SubModeAux1 { get; set; }

        [Category("Log")]
        public bool SubModeAux2 { get; set; }

        /// <summary>
        /// Duress is the only flag here that is grouped under Assault.
        /// </summary>
        [Category("Assault")]
        public bool Duress { get; set; }

        [Category("Log")]
        public bool SubModeManagement { get; set; }

        public bool UserLogOn { get; set; }
    }
}
