/*
 * Abstract base for area macro actions. A subclass passes an ActionType, which is kept read-only
 * and exposed through Action. The base expression is built for Areas with false, matching
 * ConditionExpression = false on the class.
 */
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;

    [Serializable]
    [AlveVikTypeExpression(OpenAlveVikType.Areas, ConditionExpression = false)]
    public abstract class OpenAreaAction : OpenMacroExpression
    {
        private readonly ActionType actionType;

        protected OpenAreaAction(ActionType actionType, OpenMacro macro) : base(OpenAlveVikType.Areas, false, macro)
        {
            this.actionType = actionType;
        }

        public ActionType Action => actionType;

        /// <summary>
        /// The members have explicit values: None = 0, Arm = 1, ArmAll = 2.
        /// </summary>
        public enum ActionType
        {
            None = 0,
            Arm = 1,
            ArmAll = 2
        }
    }
}
