using System;
using Solrovia.Core.Attributes;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Definition of an UnknownMacroAction
    /// </summary>
    [Serializable]
    [AlveVikTypeExpression(OpenAlveVikType.Unknown, ConditionExpression = false)]
    public class UnknownMacroAction : OpenMacroExpression
    {
        #region Fields
        /// <summary>
        /// The action definition
        /// </summary>
        private string action;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownMacroAction"/> class.
        /// </summary>
        public UnknownMacroAction() : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownMacroAction"/> class.
        /// </summary>
        /// <param name="macro">The macro to associate this action with</param>
        public UnknownMacroAction(OpenMacro macro) : base(OpenAlveVikType.Unknown, true, macro)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the action.
        /// </summary>
        /// <value>
        /// The action.
        /// </value>
        public string Action
        {
            // Holds raw action text for an Unknown expression; nothing here parses or checks it.
            get { return action; }
            set { action = value; }
        }
        #endregion
    }
}
