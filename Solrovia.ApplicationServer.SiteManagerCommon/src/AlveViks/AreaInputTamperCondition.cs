/*
 * Area macro condition for active tamper inputs. It is bound to ConditionType.TamperInputActive,
 * and setting its single flag records the property name in Selected.
 */
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;

    [Serializable]
    public class AreaInputTamperCondition : OpenAreaCondition
    {
        private bool isAnyTamperInputActive;

        public AreaInputTamperCondition() : this(null)
        {
        }

        public AreaInputTamperCondition(OpenMacro macro) : base(ConditionType.TamperInputActive, macro)
        {
        }

        [DisplayExpression("OpenMacro_IsAnyTamperInputActive_")]
        public bool IsAnyTamperInputActive
        {
            get => isAnyTamperInputActive;
            // The order is Selected first, then the field. A write of false still marks this
            // property as selected.
            set
            {
                Selected = "IsAnyTamperInputActive";
                isAnyTamperInputActive = value;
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
