using System;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Calendar condition object
    /// </summary>
    [Serializable]
    [AlveVikTypeExpression(OpenAlveVikType.Calendars, ConditionExpression = true)]
    public abstract class OpenCalendarCondition : OpenMacroExpression
    {
        private readonly ConditionType conditionType;

        protected OpenCalendarCondition(ConditionType conditionType, OpenMacro macro)
            : base(OpenAlveVikType.Calendars, true, macro)
        {
            this.conditionType = conditionType;
        }

        public ConditionType Condition
        {
            get { return conditionType; }
        }

        /// <summary>
        /// Calendar condition type
        /// </summary>
        public enum ConditionType
        {
            None = 0,
            DayType = 1,
        }
    }
}
