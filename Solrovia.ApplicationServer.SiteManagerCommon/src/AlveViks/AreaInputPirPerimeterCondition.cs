/*
 * Area macro condition for active PIR perimeter inputs, tied to
 * ConditionType.PirPerimeterInputActive. The condition holds a single flag.
 */
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;

    [Serializable]
    public class AreaInputPirPerimeterCondition : OpenAreaCondition
    {
        private bool isAnyPirPerimeterInputActive;

        public AreaInputPirPerimeterCondition() : this(null)
        {
        }

        public AreaInputPirPerimeterCondition(OpenMacro macro) : base(ConditionType.PirPerimeterInputActive, macro)
        {
        }

        [DisplayExpression("OpenMacro_IsAnyPirPerimeterInputActive_")]
        public bool IsAnyPirPerimeterInputActive
        {
            get => isAnyPirPerimeterInputActive;
            // Writing the flag also sets Selected to "IsAnyPirPerimeterInputActive". Reading the
            // flag leaves Selected unchanged.
            set
            {
                Selected = "IsAnyPirPerimeterInputActive";
                isAnyPirPerimeterInputActive = value;
            }
        }

        /// <summary>
        /// Validation for this condition is whatever the base check returns.
        /// </summary>
        public override bool Validate()
        {
            var valid = true;

            valid = base.Validate();

            return valid;
        }
    }
}
