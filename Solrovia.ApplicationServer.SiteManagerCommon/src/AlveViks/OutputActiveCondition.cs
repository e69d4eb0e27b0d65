using System;
using Solrovia.Core.Attributes;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Defines the 'Output Active' condition
    /// </summary>
    [Serializable]
    public class OutputActiveCondition : OpenOutputCondition
    {
        #region Fields
        /// <summary>
        /// Flag indicating whether this output is active.
        /// </summary>
        private bool active;
        #endregion

        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="OutputActiveCondition"/> class.
        /// </summary>
        public OutputActiveCondition() : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OutputActiveCondition"/> class.
        /// </summary>
        /// <param name="macro">Macro that is associated with this object</param>
        public OutputActiveCondition(OpenMacro macro) : base(ConditionType.Active, macro)
        {
        }
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="OutputActiveCondition"/> is active.
        /// </summary>
        /// <value>
        ///   <c>true</c> if active; otherwise, <c>false</c>.
        /// </value>
        [DisplayExpression("OpenMacro_Active_")]
        public bool Active
        {
            // Plain read; unlike the setter, it does not touch Selected.
            get
            {
                return active;
            }

            set
            {
                // Any assignment, including false, selects the Active expression.
                Selected = "Active";
                // Stored after Selected is set, so the flag and the selection always change
                // together.
                active = value;
            }
        }
        #endregion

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
    }
}
