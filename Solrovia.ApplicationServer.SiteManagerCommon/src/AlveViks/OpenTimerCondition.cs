using System;
using Solrovia.Core.Attributes;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Timer condition for macro object
    /// </summary>
    [Serializable]
    [AlveVikTypeExpression(OpenAlveVikType.SolroviaTimer, ConditionExpression = true)]
    public abstract class OpenTimerCondition : OpenMacroExpression
    {
        #region Fields
        /// <summary>
        /// Condition type
        /// </summary>
        private readonly ConditionType conditionType;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenTimerCondition"/> class.
        /// </summary>
        /// <param name="conditionType">Type of the condition.</param>
        /// <param name="macro">Macro that is associated with this object</param>
        protected OpenTimerCondition(ConditionType conditionType, OpenMacro macro)
            : base(OpenAlveVikType.SolroviaTimer, true, macro)
        {
            // The base call marks this as a SolroviaTimer expression that is a condition. This
            // matches ConditionExpression = true in the attribute, and the two must be kept in
            // step.
            this.conditionType = conditionType;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the condition.
        /// </summary>
        /// <value>
        /// The condition.
        /// </value>
        public ConditionType Condition
        {
            get
            {
                // Read-only after construction; TimerExpireCondition always supplies Expire.
                return conditionType;
            }
        }
        #endregion

        #region Enums
        /// <summary>
        /// Condition type
        /// </summary>
        public enum ConditionType
        {
            /// <summary>
            /// Unknown condition type
            /// </summary>
            None = 0,

            /// <summary>
            /// Timer expired condition
            /// </summary>
            Expire = 1,
        }
        #endregion
    }
}
