/*
 * Builds and checks a macro action rule for a counter. The grid edits the counter id and a reset
 * flag, GetRuleMarkup turns them into readable text, and ValidateData appends any problems to the
 * owning macro's ErrorMessage. Beyond the base class, its only state is the ResetCounter flag.
 */
#pragma warning disable 1591

using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using System;
using System.ComponentModel;
using System.Data;
using System.Text;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Action on a counter; its only setting is whether to reset it.
    /// </summary>
    [Serializable]
    public class Counteraction : MacroActionRule
    {
        [SortedProperty(4)]
        [LocDisplayName("CommandManagement_Counter_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Counter_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject",2)]
        [TypeConverter(typeof(AlveVikOfSiteConverter))]
        [AlveVikType(OpenAlveVikType.counter)]
        [MainProperty(true)]
        public override long ObjectId
        {
            // The getter and setter both pass the value straight to the base property, so the
            // counter id can be chosen freely. The attributes only shape how the grid shows the
            // value.
            get
            {
                return base.ObjectId;
            }
            set
            {
                base.ObjectId = value;
            }
        }

        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override OpenAlveVikType AlveVikType
        {
            // The type is fixed to counter, and with no setter it cannot be changed.
            get { return OpenAlveVikType.counter; }
        }

        [SortedProperty(5)]
        [LocDisplayName("MacroRule_Display_ResetCounter")]
        [LocDescription("MacroRule_Description_ResetCounter")]
        [LocCategory("MacroRule_Category_Parameters",3)]
        [MainProperty(true)]
        public bool ResetCounter
        {
            get;

            set;
        }

        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            StringBuilder text = new StringBuilder();

            // The start phrase is built from the counter's name, wrapped in the caller's markup.
            string resourceId = "MacroRule_Text_CounterAction_Start";
            string objectData = GetObjectName();
            string msg = MacroRule.GetResourceStringWithMarkupParameters(resourceId, startMarkup, endMarkup, objectData);
            text.Append(msg);

            // The reset phrase is appended as plain resource text, without start or end markup.
            if (ResetCounter)
            {
                resourceId = "MacroRule_Text_CounterAction_Reset";
                string restMsg = ResourceManagement.ResourceManager.GetString(resourceId);
                text.Append(restMsg);
            }

            // Without a reset, the text is just the start phrase.
            return text.ToString();
        }

        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool valid = true;
            string type = GetPropertyString("RuleType");
            string order = GetPropertyString("Order");
            string objectType = GetPropertyString("AlveVikType");

            // Zero means no counter has been chosen.
            if (ObjectId == 0)
            {
                Macro.ErrorMessage += ResourceManagement.ResourceManager.GetString("Macro_Error_ObjectIdRequired", type, order, objectType)
                                      + Environment.NewLine;
                valid = false;
            }

            // Resetting is the only thing this action can do, so a rule that does not reset is
            // rejected.
            if (!ResetCounter)
            {
                Macro.ErrorMessage += ResourceManagement.ResourceManager.GetString("Macro_Error_OneStateRequired", type, order, objectType)
                                      + Environment.NewLine;
                valid = false;
            }

            // Both checks always run. A rule with no counter and no reset therefore adds two error
            // lines.
            return valid;
        }
    }
}
#pragma warning restore 1591
