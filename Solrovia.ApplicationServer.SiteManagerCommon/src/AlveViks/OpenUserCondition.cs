using System;
using Solrovia.Core.Attributes;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// User condition for macro object.
    /// </summary>
    [Serializable]
    [AlveVikTypeExpression(OpenAlveVikType.User, ConditionExpression = true)]
    public abstract class OpenUserCondition : OpenMacroExpression
    {
        #region Fields
        /// <summary>
        /// Condition type
        /// </summary>
        private readonly ConditionType conditionType;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenUserCondition"/> class.
        /// </summary>
        /// <param name="conditionType">Type of the condition.</param>
        /// <param name="macro">Macro that is associated with this object</param>
        protected OpenUserCondition(ConditionType conditionType, OpenMacro macro)
            : base(OpenAlveVikType.User, true, macro)
        {
            // The base call marks this as a User expression that is a condition. This matches
            // ConditionExpression = true in the attribute, and the two must be kept in step.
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
                // Read-only after construction. UserIdCondition supplies UserId and
                // UserGroupIdCondition supplies GroupId.
                return conditionType;
            }
        }
        #endregion

        /// <summary>
        /// Condition type.
        /// </summary>
        public enum ConditionType
        {
            /// <summary>
            /// Unknown condition type.
            /// </summary>
            None = 0,

            /// <summary>
            /// The UserId condition.
            /// </summary>
            UserId = 1,

            /// <summary>
            /// The UserGroupID condition.
            /// </summary>
            GroupId = 2,
       }
    }
}
