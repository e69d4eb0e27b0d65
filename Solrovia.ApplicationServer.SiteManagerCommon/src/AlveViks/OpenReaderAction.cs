using System;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Reader action for macro object
    /// </summary>
    [Serializable]
    [AlveVikTypeExpression(OpenAlveVikType.Reader, ConditionExpression = false)]
    public abstract class OpenReaderAction : OpenMacroExpression
    {
        #region Fields
        /// <summary>
        /// Macro action
        /// </summary>
        private readonly  ActionType actionType;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="OpenReaderAction"/> class.
        /// </summary>
        /// <param name="actionType">Type of the action.</param>
        /// <param name="macro">Macro that is associated with this object</param>
        protected OpenReaderAction(ActionType actionType, OpenMacro macro)
            : base(OpenAlveVikType.Reader, false, macro)
        {
            // The base call marks this as a Reader expression that is not a condition. This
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
                // Read-only after construction. ReaderBlockAction, ReaderCardAccessAction,
                // ReaderUnlockAction and ReaderAccessAction each fix it to Block, CardAccess,
                // Unlock and Access.
                return actionType;
            }
        }
        #endregion

        /// <summary>
        /// Action Type
        /// </summary>
        public enum ActionType
        {
            /// <summary>
            /// Unknown
            /// </summary>
            None = 0,

            /// <summary>
            /// Block selected readers
            /// </summary>
            Block = 1,

            /// <summary>
            /// Set reader to card only or card and pin
            /// </summary>
            CardAccess = 2,

            /// <summary>
            /// Unlock selected readers
            /// </summary>
            Unlock = 3,

            /// <summary>
            /// Reader is set to access mode
            /// </summary>
            Access = 4,
        }
    }
}
