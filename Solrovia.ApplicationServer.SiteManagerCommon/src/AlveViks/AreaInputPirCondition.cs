/*
 * Area macro condition for active PIR inputs, bound to ConditionType.PirInputActive by both
 * constructors.
 */
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;

    [Serializable]
    public class AreaInputPirCondition : OpenAreaCondition
    {
        private bool isAnyPirInputActive;

        public AreaInputPirCondition() : this(null)
        {
        }

        public AreaInputPirCondition(OpenMacro macro) : base(ConditionType.PirInputActive, macro)
        {
        }

        [DisplayExpression("OpenMacro_IsAnyPirInputActive_")]
        public bool IsAnyPirInputActive
        {
            get => isAnyPirInputActive;
            // Each write does two things: it names this property in Selected and it stores the
            // flag. Both happen even when the value is false.
            set
            {
                Selected = "IsAnyPirInputActive";
                isAnyPirInputActive = value;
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
