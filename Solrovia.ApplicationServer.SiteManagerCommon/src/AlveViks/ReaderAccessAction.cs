using System;
using Solrovia.Core.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Reader access action object 
    /// </summary>
    [Serializable]
    public class ReaderAccessAction : OpenReaderAction
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderAccessAction"/> class.
        /// </summary>
        public ReaderAccessAction() : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderAccessAction"/> class.
        /// </summary>
        /// <param name="macro">Macro that is associated with this object</param>
        public ReaderAccessAction(OpenMacro macro) : base(ActionType.Access, macro)
        {
        }
        #endregion

        #region Methods
        /// <summary>
        /// Access functionality
        /// </summary>
        [DisplayExpression]
        public void Access()
        {
            // Access takes no arguments, so the Selected name is the only state this action
            // carries.
            Selected = "Access";
        }

        /// <summary>
        /// Checks the integrity of the object
        /// </summary>
        /// <returns>
        ///   <c>true</c> if the object contains all the required information, otherwise <c>false</c>.
        /// </returns>
        public override bool Validate()
        {
            bool isValidated = true;

            // No checks are added beyond the base class.
            isValidated = base.Validate();

            return isValidated;
        }
        #endregion
    }
}
