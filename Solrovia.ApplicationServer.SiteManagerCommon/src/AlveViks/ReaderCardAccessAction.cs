using System;
using System.Collections.Generic;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Reader CardAccess action object 
    /// </summary>
    [Serializable]
    public class ReaderCardAccessAction : OpenReaderAction
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderCardAccessAction"/> class.
        /// </summary>
        public ReaderCardAccessAction()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ReaderCardAccessAction"/> class.
        /// </summary>
        /// <param name="macro">Macro that is associated with this object</param>
        public ReaderCardAccessAction(OpenMacro macro)
            : base(ActionType.CardAccess, macro)
        {
        }
        #endregion

        /// <summary>
        /// Gets the selected object ids
        /// </summary>
        /// <value>
        /// The object ids.
        /// </value>
        public override List<long> ObjectIds
        {
            get
            {
                // This only delegates to the base class. Unlike the user conditions, it adds no
                // AlveVikType attribute and does not set Selected.
                return base.ObjectIds;
            }
        }

        #region Methods
        /// <summary>
        /// Sets To CardOnly functionality
        /// </summary>
        [DisplayExpression]
        public void SetToCardOnly()
        {
            // The card mode is carried only by the Selected name. No other field tells CardOnly
            // from CardAndPin.
            Selected = "SetToCardOnly";
        }

        /// <summary>
        /// Sets To CardAndPin functionality
        /// </summary>
        [DisplayExpression]
        public void SetToCardAndPin()
        {
            // This is the counterpart of SetToCardOnly, and a later call replaces the earlier
            // selection.
            Selected = "SetToCardAndPin";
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
