/*
 * Area macro condition for active perimeter inputs. The parameterless constructor chains to the
 * macro constructor with null, and both end up bound to ConditionType.PerimeterInputActive.
 */
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;

    [Serializable]
    public class AreaInputPerimeterCondition : OpenAreaCondition
    {
        private bool isAnyPerimeterInputActive;

        public AreaInputPerimeterCondition() : this(null)
        {
        }

        public AreaInputPerimeterCondition(OpenMacro macro) : base(ConditionType.PerimeterInputActive, macro)
        {
        }

        [DisplayExpression("OpenMacro_IsAnyPerimeterInputActive_")]
        public bool IsAnyPerimeterInputActive
        {
            get => isAnyPerimeterInputActive;
            // Any assignment, true or false, first writes the string "IsAnyPerimeterInputActive"
            // to Selected and then stores the flag.
            set
            {
                Selected = "IsAnyPerimeterInputActive";
                isAnyPerimeterInputActive = value;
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
