/*
 * Describes a condition on an output point as a macro rule: the macro matches when the chosen
 * output point makes the selected status transition. The grid attributes limit the subject to
 * output points and show the transition as radio buttons. GetRuleMarkup builds a one-line
 * description, and ValidateData only checks that a point has been chosen.
 */
using System.ComponentModel;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [System.Serializable]
    public class OutputCondition : MacroConditionRule
    {
        #region Properties

        /// <summary>
        /// Overridden only to attach grid attributes; get and set pass straight to the base.
        /// </summary>
        [LocDisplayName("CommandManagement_Output_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Output_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject", 4)]
        [SortedPropertyAttribute(4)]
        [MainProperty(true)]
        [AlveVikType(Messaging.OpenAlveVikType.POBCOutputPoint)]
        [TypeConverter(typeof(AlveVikOfSiteConverter))]
        public override long ObjectId
        {
            get => base.ObjectId;

            set => base.ObjectId = value;
        }

        /// <summary>
        /// Fixed for this rule type.
        /// </summary>
        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override Messaging.OpenAlveVikType AlveVikType => Messaging.OpenAlveVikType.POBCOutputPoint;

        /// <summary>
        /// Chosen with radio buttons whose labels come from resources built from the given pattern.
        /// No value is rejected by validation.
        /// </summary>
        [LocDisplayName("MacroRule_Display_Activation_StatusTransition")]
        [LocDescription("MacroRule_Description_Activation_StatusTransition")]
        [LocCategory("MacroRule_Category_Parameters", 7)]
        [SortedPropertyAttribute(7)]
        [MainProperty(true)]
        [PropertyFeel("radiobutton")]
        [PropertyLook(typeof(PropertyRadioButtonLook))]
        [PropertyHeightMultiplier(2)]
        [SolroviaResourceEnum("{1}_ActivateEvent_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        public StatusConditionTransition StatusTransition { get; set; }
        #endregion //Properties

        /// <summary>
        /// Passes the object name first and the transition text second, which is the reverse of the
        /// parameter order used by OutputAction.
        /// </summary>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            string objectName = this.GetObjectName();
            string propName = this.GetPropertyString("StatusTransition");

            string resourceString = "MacroRule_Text_OutputCondition";
            string text = MacroRule.GetResourceStringWithMarkupParameters(resourceString, startMarkup, endMarkup,
                objectName, propName);
            return text;
        }

        /// <summary>
        /// Only the subject is required; any transition value is accepted.
        /// </summary>
        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool ruleIsOk = true;
            string typeStr = GetPropertyString("RuleType");
            string orderStr = GetPropertyString("Order");
            string pobStr = GetPropertyString("AlveVikType");
            if (ObjectId == 0)
            {
                this.Macro.ErrorMessage +=
                    Solrovia.ResourceManagement.ResourceManager.GetString("Macro_Error_ObjectIdRequired",
                        typeStr, orderStr, pobStr) +
                    System.Environment.NewLine;
                ruleIsOk = false;
            }
            return ruleIsOk;
        }

    }
}
