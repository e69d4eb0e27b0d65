/*
 * Area macro condition for active raid inputs, created with ConditionType.RaidInputActive whether
 * or not a macro is given.
 */
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;

    [Serializable]
    public class AreaInputRaidCondition : OpenAreaCondition
    {
        private bool isAnyRaidInputActive;

        public AreaInputRaidCondition() : this(null)
        {
        }

        public AreaInputRaidCondition(OpenMacro macro) : base(ConditionType.RaidInputActive, macro)
        {
        }

        [DisplayExpression("OpenMacro_IsAnyRaidInputActive_")]
        public bool IsAnyRaidInputActive
        {
            get => isAnyRaidInputActive;
            // Selected is set to this property's name before the flag is stored. A plain read
            // through get does not touch Selected.
            set
            {
                Selected = "IsAnyRaidInputActive";
                isAnyRaidInputActive = value;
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
