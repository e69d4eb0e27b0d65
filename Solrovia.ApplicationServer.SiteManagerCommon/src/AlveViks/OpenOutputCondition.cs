using System;
using Solrovia.Core.Attributes;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Output condition object
    /// </summary>
    [Serializable]
    [AlveVikTypeExpression(OpenAlveVikType.Output, ConditionExpression = true)]
    public abstract class OpenOutputCondition : OpenMacroExpression
    {
        #region Fields
        /// <summary>
        /// Fixed at construction, so Condition always reports the type the concrete subclass chose,
        /// such as Active for OutputActiveCondition.
        /// </summary>
        private readonly ConditionType conditionType;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenOutputCondition"/> class.
        /// </summary>
        /// <param name="conditionType">Type of the condition.</param>
        /// <param name="macro">Macro that is associated with this object</param>
        protected OpenOutputCondition(ConditionType conditionType, OpenMacro macro)
            : base(OpenAlveVikType.Output, true, macro)
        {
            // The base call marks this as an Output expression that is a condition. This matches
            // ConditionExpression = true in the attribute above, and the two must be kept in step.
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
                return conditionType;
            }
        }
        #endregion

        /// <summary>
        /// Output condition type
        /// </summary>
        public enum ConditionType
        {
            /// <summary>
            /// Unknown condition type
            /// </summary>
            None = 0,

            /// <summary>
            /// The output active condition
            /// </summary>
            Active = 1,
        }
    }
}
