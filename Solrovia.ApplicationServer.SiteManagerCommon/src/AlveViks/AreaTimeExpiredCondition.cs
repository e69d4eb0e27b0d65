/*
 * Area macro condition for an expired confirmation time, bound to
 * ConditionType.ConfirmationTimeExpired. Writing its flag also stores the flag's name in Selected.
 */
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;

    [Serializable]
    public class AreaTimeExpiredCondition : OpenAreaCondition
    {
        private bool confirmationTimeExpired;

        public AreaTimeExpiredCondition() : this(null)
        {
        }

        public AreaTimeExpiredCondition(OpenMacro macro) : base(ConditionType.ConfirmationTimeExpired, macro)
        {
        }

        /// <summary>
        /// The attribute's AllowedValues holds true as its only entry, although the backing field
        /// defaults to false until it is set.
        /// </summary>
        [DisplayExpression("OpenMacro_ConfirmationTimeExpired_", AllowedValues = new object[] { true })]
        public bool ConfirmationTimeExpired
        {
            get => confirmationTimeExpired;
            set
            {
                Selected = "ConfirmationTimeExpired";
                confirmationTimeExpired = value;
            }
        }

        public override bool Validate()
        {
            var valid = true;

            valid = base.Validate();

            return valid;
        }
    }
}
