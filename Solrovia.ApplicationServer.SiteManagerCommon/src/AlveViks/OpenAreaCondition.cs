/*
 * Abstract base for the area macro conditions. Each subclass passes its ConditionType, which is
 * stored read-only and read back through Condition. The base expression is built for Areas with
 * true, matching ConditionExpression = true on the class.
 */
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;

    [Serializable]
    [AlveVikTypeExpression(OpenAlveVikType.Areas, ConditionExpression = true)]
    public abstract class OpenAreaCondition : OpenMacroExpression
    {
        private readonly ConditionType conditionType;

        protected OpenAreaCondition(ConditionType conditionType, OpenMacro macro) : base(OpenAlveVikType.Areas, true, macro)
        {
            this.conditionType = conditionType;
        }

        public ConditionType Condition => conditionType;

        /// <summary>
        /// The members carry explicit numbers from None = 0 to FireInputActive = 17. The class is
        /// marked Serializable, and serialized enum fields hold these numbers, so renumbering would
        /// change how stored conditions read back.
        /// </summary>
        public enum ConditionType
        {
            None = 0,
            Arm = 1,
            Alarm = 2,
            Restore = 3,
            ConfirmedAlarms = 4,
            ConfirmationTimeExpired = 5,
            ArmTaskRunning = 6,
            ModeChanged = 7,
            NormalInputActive = 8,
            TamperInputActive = 9,
            PirInputActive = 10,
            PirPerimeterInputActive = 11,
            PerimeterInputActive = 12,
            EnvironmentInputActive = 13,
            VaultInputActive = 14,
            VibrationInputActive = 15,
            RaidInputActive = 16,
            FireInputActive = 17
        }
    }
}
