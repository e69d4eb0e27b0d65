/*
 * Defines a macro action that runs a load test on one power-supply object. GetRuleMarkup builds
 * the rule's display text from resource strings: it names the object first and adds the load-test
 * clause only when PerformLoadTest is set. ValidateData adds localized errors to the owning
 * macro's ErrorMessage and returns false when no object is chosen or the load test is off.
 */
using System.ComponentModel;
using Solrovia.ApplicationServer.Common;
using VisualHint.SmartPropertyGrid;
using System.Text;
using System;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Action on a power supply. A load test is its only operation, so it must be enabled.
    /// </summary>
    [Serializable]
    public class PowerSupplyAction : MacroActionRule
    {
        #region Properties

        /// <summary>
        /// This override only attaches grid attributes that limit the choice to power supplies on
        /// the site; get and set pass straight to the base.
        /// </summary>
        [LocDisplayName("CommandManagement_PowerSupply_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Counter_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject", 2)]
        [SortedPropertyAttribute(4)]
        [MainProperty(true)]
        [AlveVikType(Messaging.OpenAlveVikType.POBCPowerSupply)]
        [TypeConverter(typeof(AlveVikOfSiteConverter))]
        public override long ObjectId
        {
            get => base.ObjectId;

            set => base.ObjectId = value;
        }

        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override Messaging.OpenAlveVikType AlveVikType => Messaging.OpenAlveVikType.POBCPowerSupply;

        [LocDisplayName("MacroRule_Display_PerformLoadTest")]
        [LocDescription("MacroRule_Description_PerformLoadTest")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedPropertyAttribute(5)]
        [MainProperty(true)]
        public bool PerformLoadTest { get; set; }
        #endregion //Properties

        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            StringBuilder sb = new StringBuilder();
            string objectName = this.GetObjectName();

            // The start clause is always written, so the text names the object even when the load
            // test is off.
            string resourceString = "MacroRule_Text_PowerSupplyAction_Start";
            string text = MacroRule.GetResourceStringWithMarkupParameters(resourceString, startMarkup, endMarkup,
                objectName);
            sb.Append(text);

            if (PerformLoadTest)
            {

                string loadTestResourceString = "MacroRule_Text_PowerSupplyAction_LoadTest";
                // Unlike the start clause, this text takes no markup parameters and is appended
                // with no separator.
                string loadTestText = ResourceManager.GetString(loadTestResourceString);
                sb.Append(loadTestText);
            }
            return sb.ToString();
        }

        public override bool ValidateData(MacroRuleCollection rules)
        {
            // Both checks always run, so a rule with ObjectId 0 and the load test off adds two
            // error lines and returns false.
            bool ruleIsOk = true;
            string typeStr = GetPropertyString("RuleType");
            string orderStr = GetPropertyString("Order");
            string pobStr = GetPropertyString("AlveVikType");
            if (ObjectId == 0)
            {
                this.Macro.ErrorMessage +=
                    ResourceManager.GetString("Macro_Error_ObjectIdRequired",
                        typeStr, orderStr, pobStr) +
                    Environment.NewLine;
                ruleIsOk = false;
            }

            // With PerformLoadTest off the rule does nothing, so it is rejected.
            if (PerformLoadTest == false)
            {
                this.Macro.ErrorMessage +=
                    ResourceManager.GetString("Macro_Error_OneStateRequired",
                        typeStr, orderStr, pobStr) +
                    Environment.NewLine;
                ruleIsOk = false;
            }

            return ruleIsOk;
        }
    }
}
