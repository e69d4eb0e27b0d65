/*
 * Area macro condition for an area restore, bound to ConditionType.Restore. Setting IsRestored
 * records "IsRestored" in Selected.
 */
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;

    [Serializable]
    public class AreaRestoreCondition : OpenAreaCondition
    {
        private bool isRestored;

        public AreaRestoreCondition() : this(null)
        {
        }

        public AreaRestoreCondition(OpenMacro macro) : base(ConditionType.Restore, macro)
        {
        }

        /// <summary>
        /// The attribute's AllowedValues list contains true alone. The field can still hold false,
        /// for example as its default.
        /// </summary>
        [DisplayExpression("OpenMacro_IsRestored_", AllowedValues = new object[] { true })]
        public bool IsRestored
        {
            get => isRestored;
            set
            {
                Selected = "IsRestored";
                isRestored = value;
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
