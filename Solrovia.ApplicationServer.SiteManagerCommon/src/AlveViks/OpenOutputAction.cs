using System;
using Solrovia.Core.Attributes;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Output action object 
    /// </summary>
    [Serializable]
    [AlveVikTypeExpression(OpenAlveVikType.Output, ConditionExpression = false)]
    public abstract class OpenOutputAction : OpenMacroExpression
    {
        #region Fields
        /// <summary>
        /// Fixed at construction and read-only afterwards, so Action always reports the type the
        /// concrete subclass chose.
        /// </summary>
        private readonly ActionType actionType;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenOutputAction"/> class.
        /// </summary>
        /// <param name="actionType">Type of the action.</param>
        /// <param name="macro">Macro that is associated with this object</param>
        protected OpenOutputAction(ActionType actionType, OpenMacro macro)
            : base(OpenAlveVikType.Output, false, macro)
        {
            // The base call marks this as an Output expression that is not a condition. This
            // matches ConditionExpression = false in the attribute above, and the two must be kept
            // in step.
            this.actionType = actionType;
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets the action.
        /// </summary>
        /// <value>
        /// The action.
        /// </value>
        public ActionType Action
        {
            get
            {
                return actionType;
            }
        }
        #endregion

        /// <summary>
        /// Output action type
        /// </summary>
        public enum ActionType
        {
            /// <summary>
            /// Unknown action type
            /// </summary>
            None = 0,

            /// <summary>
            /// Activate action
            /// </summary>
            Activate = 1,
        }
    }
}
