/*
 * Area macro condition for active normal inputs. Both constructors bind it to
 * ConditionType.NormalInputActive, and writing IsAnyNormalInputActive also stores that property's
 * name in Selected.
 */
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;

    [Serializable]
    public class AreaInputNormalCondition : OpenAreaCondition
    {
        private bool isAnyNormalInputActive;

        public AreaInputNormalCondition() : this(null)
        {
        }

        public AreaInputNormalCondition(OpenMacro macro) : base(ConditionType.NormalInputActive, macro)
        {
        }

        [DisplayExpression("OpenMacro_IsAnyNormalInputActive_")]
        public bool IsAnyNormalInputActive
        {
            get => isAnyNormalInputActive;
            // Selected is set before the field on every write, even one that repeats the current
            // value, so this property ends up named as the selected one.
            set
            {
                Selected = "IsAnyNormalInputActive";
                isAnyNormalInputActive = value;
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
