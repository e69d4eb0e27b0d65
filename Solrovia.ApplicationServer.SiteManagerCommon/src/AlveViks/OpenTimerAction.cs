using System;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Messaging;
using Solrovia.Serialization;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Timer action for macro object
    /// </summary>
    [Serializable]
    [AlveVikTypeExpression(OpenAlveVikType.SolroviaTimer, ConditionExpression = false)]
    public abstract class OpenTimerAction : OpenMacroExpression
    {
        #region Fields
        /// <summary>
        /// Macro action
        /// </summary>
        private readonly ActionType actionType;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenTimerAction"/> class.
        /// </summary>
        /// <param name="actionType">Type of the action.</param>
        /// <param name="macro">Macro that is associated with this object</param>
        protected OpenTimerAction(ActionType actionType, OpenMacro macro)
            : base(OpenAlveVikType.SolroviaTimer, false, macro)
        {
            // The base call marks this as a SolroviaTimer expression that is not a condition. This
            // matches ConditionExpression = false in the attribute, and the two must be kept in
            // step.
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
                // Read-only after construction; TimerStartAction always supplies StartTimer.
                return actionType;
            }
        }
        #endregion

        #region Enums
        /// <summary>
        /// Action Type
        /// </summary>
        public enum ActionType
        {
            /// <summary>
            /// Unknown action type
            /// </summary>
            None = 0,

            /// <summary>
            /// Start timer action
            /// </summary>
            StartTimer = 1,
        }
        #endregion
    }
}
