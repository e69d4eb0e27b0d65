using System;
using System.Collections.Generic;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// UserId condition object.
    /// </summary>
    [Serializable]
    public class UserIdCondition : OpenUserCondition
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="UserIdCondition"/> class.
        /// </summary>
        public UserIdCondition()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserIdCondition"/> class.
        /// </summary>
        /// <param name="macro">
        /// Macro that is associated with this object.
        /// </param>
        public UserIdCondition(OpenMacro macro)
            : base(ConditionType.UserId, macro)
        {
        }
        #endregion

        /// <summary>
        /// Gets the object id.
        /// </summary>
        /// <value>
        /// The object ids.
        /// </value>
        [AlveVikType(OpenAlveVikType.User)]
        public override List<long> ObjectIds
        {
            get
            {
                // Reading has a side effect: every access, including one made through UserId,
                // selects the UserId expression.
                this.Selected = "UserId";

                return base.ObjectIds;
            }
        }

        /// <summary>
        /// Gets the UserId
        /// </summary>
        /// <value>
        /// The UserId.
        /// </value>
        [DisplayExpression]
        public long UserId
        {
            // Returns 0 when no user is chosen; otherwise only the first id counts.
            get { return ObjectIds.Count > 0 ? ObjectIds[0] : 0; }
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

            isValidated = base.Validate();

            // The filter must be All. Otherwise validation fails and this message replaces any the
            // base check set.
            if (this.Filter != FilterType.All)
            {
                isValidated = false;
                this.ErrorMessage = "OpenMacroExpression_Objects_FilterShouldBeAll";
            }

            return isValidated;
        }
    }
}
