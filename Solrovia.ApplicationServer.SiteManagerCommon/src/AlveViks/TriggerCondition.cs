/*
 * Describes a macro condition that matches a status transition of a selected trigger object.
 * ObjectId picks the trigger and StatusTransition picks the transition, shown in the grid as radio
 * buttons. GetRuleMarkup formats a single resource string. ValidateData checks only that a trigger
 * is selected and appends an error line to the macro otherwise.
 */
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using System;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	[Serializable]
	public class TriggerCondition : MacroConditionRule
	{
		[SortedProperty(4), LocCategory("MacroRule_Category_Subject", 4), LocDescription("CommandManagement_Trigger_ObjectId_Description"), LocDisplayName("CommandManagement_Trigger_ObjectId_DisplayName"), MainProperty(true)]
		[AlveVikType( OpenAlveVikType.Trigger )]
		[TypeConverter(typeof(AlveVikOfSiteConverter))]
		public override long ObjectId
		{
			get
			{
				return base.ObjectId;
			}
			set
			{
				base.ObjectId = value;
			}
		}

		[LocCategory("AlveVik_Category_Identification"), LocDescription("MacroRule_Description_AlveVikType"), LocDisplayName("MacroRule_Display_AlveVikType")]
		public override OpenAlveVikType AlveVikType
		{
			get
			{
				// Fixed at Trigger with no setter, matching the AlveVikType attribute on ObjectId.
				return OpenAlveVikType.Trigger;
			}
		}
		
		/// <summary>
		/// Shown as radio buttons at twice the normal row height, with labels built from the
		/// resource key pattern.
		/// </summary>
		[SortedProperty(7), LocCategory("MacroRule_Category_Parameters", 7), LocDescription("MacroRule_Description_Activation_StatusTransition"), LocDisplayName("MacroRule_Display_Activation_StatusTransition"), MainProperty(true)]
		[PropertyFeel("radiobutton")]
		[PropertyLook(typeof(PropertyRadioButtonLook))]
		[PropertyHeightMultiplier(2)]
		[SolroviaResourceEnum("{1}_ActivateEvent_{0}")]
		[TypeConverter(typeof(SolroviaResourceEnumConverter))]
		public StatusConditionTransition StatusTransition { get; set; }
		
		public override string GetRuleMarkup(string startMarkup, string endMarkup)
		{
			// Subject of the rule
			string objectName = GetObjectName();

			// State
			string objectValue = GetPropertyString("StatusTransition");

			// Start text
            string resourceName = "MacroRule_Text_TriggerCondition";
			// Arguments go in as object name, then transition, which is the reverse of the
			// state-then-object order used in TriggerAction's start text.
			string rText = MacroRule.GetResourceStringWithMarkupParameters(resourceName, startMarkup, endMarkup, objectName, objectValue);

			return rText;
		}

		public override bool ValidateData(MacroRuleCollection rules)
		{
			bool valid = true;

			string subject = GetPropertyString("RuleType");
			string order = GetPropertyString("Order");
			string alveVikType = GetPropertyString("AlveVikType");

			// StatusTransition is not checked here; only a zero ObjectId makes the condition
			// invalid.
			if (this.ObjectId == 0)
			{
                this.Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_ObjectIdRequired", subject, order, alveVikType) + Environment.NewLine;
				valid = false;
			}
			return valid;
		}
	}
}
