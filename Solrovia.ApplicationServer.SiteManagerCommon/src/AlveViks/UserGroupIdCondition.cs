using System;
using System.Collections.Generic;
using Solrovia.Core.Contracts;
using Solrovia.Core.Attributes;
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// UserGroupId condition object.
    /// </summary>
    [Serializable]
    public class UserGroupIdCondition : OpenUserCondition
    {
        #region Constructors
        /// <summary>
        /// Initializes a new instance of the <see cref="UserGroupIdCondition"/> class.
        /// </summary>
        public UserGroupIdCondition()
            : this(null)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserGroupIdCondition"/> class.
        /// </summary>
        /// <param name="macro">
        /// Macro that is associated with this object.
        /// </param>
        public UserGroupIdCondition(OpenMacro macro)
            : base(ConditionType.GroupId, macro)
        {
        }
        #endregion

        /// <summary>
        /// Gets the UserGroup id
        /// </summary>
        /// <value>
        /// The user group ids.
        /// </value>
        [AlveVikType(OpenAlveVikType.UserGroup)]
        public override List<long> ObjectIds
        {
            get
            {
                // Reading has a side effect: every access, including one made through GroupId,
                // selects the GroupId expression.
                this.Selected = "GroupId";

                return base.ObjectIds;
            }
        }

        /// <summary>
        /// Gets the GroupId
        /// </summary>
        /// <value>
        /// The GroupId.
        /// </value>
        [DisplayExpression]
        public long GroupId
        {
            // Returns 0 when no group is chosen; otherwise only the first id counts.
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
