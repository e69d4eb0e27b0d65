/*
 * Area macro condition for an area mode change, built with ConditionType.ModeChanged. Its one flag
 * names itself in Selected whenever it is written.
 */
using Solrovia.Messaging;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    using System;

    [Serializable]
    public class AreaModeChangedCondition : OpenAreaCondition
    {
        private bool modeChanged;

        public AreaModeChangedCondition() : this(null)
        {
        }

        public AreaModeChangedCondition(OpenMacro macro) : base(ConditionType.ModeChanged, macro)
        {
        }

        /// <summary>
        /// The attribute's AllowedValues holds true as its single entry.
        /// </summary>
        [DisplayExpression("OpenMacro_ModeChanged_", AllowedValues = new object[] { true })]
        public bool ModeChanged
        {
            get => modeChanged;
            set
            {
                Selected = "ModeChanged";
                modeChanged = value;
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
