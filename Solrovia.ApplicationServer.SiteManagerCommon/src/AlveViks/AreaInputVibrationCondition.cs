/*
 * Area macro condition for active vibration inputs. The parameterless form passes a null macro,
 * and both forms use ConditionType.VibrationInputActive.
 */
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;

    [Serializable]
    public class AreaInputVibrationCondition : OpenAreaCondition
    {
        private bool isAnyVibrationInputActive;

        public AreaInputVibrationCondition() : this(null)
        {
        }

        public AreaInputVibrationCondition(OpenMacro macro) : base(ConditionType.VibrationInputActive, macro)
        {
        }

        [DisplayExpression("OpenMacro_IsAnyVibrationInputActive_")]
        public bool IsAnyVibrationInputActive
        {
            get => isAnyVibrationInputActive;
            // Selected always receives "IsAnyVibrationInputActive" on assignment, whatever the
            // value, before the backing field is updated.
            set
            {
                Selected = "IsAnyVibrationInputActive";
                isAnyVibrationInputActive = value;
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
