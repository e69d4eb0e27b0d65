using System;
using Solrovia.Core.Attributes;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Definition of an UnknownMacroCondition
    /// </summary>
    [Serializable]
    [AlveVikTypeExpression(OpenAlveVikType.Unknown, ConditionExpression=true)]
    public class UnknownMacroCondition : OpenMacroExpression
    {
        #region Fields
        /// <summary>
        /// The condition definition
        /// </summary>
        private string condition;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownMacroCondition"/> class.
        /// </summary>
        public UnknownMacroCondition() : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UnknownMacroCondition"/> class.
        /// </summary>
        /// <param name="macro">The macro to associate this condition with</param>
        public UnknownMacroCondition(OpenMacro macro) : base(OpenAlveVikType.Unknown, true, macro)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the condition
        /// </summary>
        /// <value>
        /// The condition.
        /// </value>
        public string Condition
        {
            // Holds raw condition text for an Unknown expression; nothing here parses or checks
            // it.
            get { return condition; }
            set { condition = value; }
        }
        #endregion
    }
}
