/*
 * Defines a macro condition that fires when a chosen timer reaches a status. The grid offers only
 * Activated or Expired as that status. GetRuleMarkup inserts the timer id and status into the
 * localized rule text, and ValidateData only requires a timer id.
 */
using System;
using System.ComponentModel;
using VisualHint.SmartPropertyGrid;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	/// <summary>
	/// Timer Status Condition
	/// </summary>
	[Serializable]
	public class TimerCondition : MacroConditionRule
	{
		/// <summary>
		/// Initializes TimerCondition
		/// </summary>
		public TimerCondition()
			: base()
		{
		}

		/// <summary>
		/// ObjectId
		/// </summary>
		[LocDisplayName("CommandManagement_Timer_ObjectId_DisplayName")]
		[LocDescription("CommandManagement_Timer_ObjectId_Description")]
		[LocCategory("MacroRule_Category_Subject", 5)]
		[SortedProperty(5)]
		[MainProperty(true)]
		[AlveVikType(OpenAlveVikType.Timer)]
		[TypeConverter(typeof(AlveVikOfSiteConverter))]
		[RefreshProperties(RefreshProperties.All)]
		public override long ObjectId
		{
			get { return base.ObjectId; }
			set { base.ObjectId = value; }
		}

		/// <summary>
		/// Sets AlveVik Type
		/// </summary>
		[LocDisplayName("MacroRule_Display_AlveVikType")]
		[LocDescription("MacroRule_Description_AlveVikType")]
		[LocCategory("AlveVik_Category_Identification")]
		public override OpenAlveVikType AlveVikType
		{
			get { return OpenAlveVikType.Timer; }
		}

		/// <summary>
		/// Timer StatusCondition
		/// </summary>
		[LocDisplayName("MacroRule_Display_StatusCondition")]
		[LocDescription("MacroRule_Description_TimerStatusCondition")]
		[LocCategory("MacroRule_Category_Parameters", 8)]
		[SortedProperty(8)]
		[MainProperty(true)]
        [SolroviaResourceEnum(AllowedValues = new object[] {StatusCondition.Activated, StatusCondition.Expired})]
		[TypeConverter(typeof(SolroviaResourceEnumConverter))]
		public StatusCondition StatusCondition
		{
			get { return statusCondition; }
			set { statusCondition = value; }
		}
		/// <summary>
		/// New conditions start on Expired, one of the two values the picker allows.
		/// </summary>
		private StatusCondition statusCondition = StatusCondition.Expired;

		/// <summary>
		/// Gets the macro rule markup.
		/// </summary>
		/// <param name="startMarkup">The start markup.</param>
		/// <param name="endMarkup">The end markup.</param>
		/// <returns>localized Macro Rule markup for "On Timer 2 expired".</returns>
		public override string GetRuleMarkup(string startMarkup, string endMarkup)
		{
			string resourceString = "MacroRule_Text_TimerCondition";
			// The raw timer id is inserted, not the timer name that TimerAction gets from
			// GetObjectName.
			string timerId = GetPropertyString("ObjectId");
			string statusType = GetPropertyString("StatusCondition");
			string result = GetResourceStringWithMarkupParameters(resourceString, startMarkup, endMarkup, timerId, statusType);

			return result;
		}

		/// <summary>
		/// Validates the data.
		/// </summary>
		public override bool ValidateData(MacroRuleCollection rules)
		{
			bool isValid = true;

			string ruleType = GetPropertyString("RuleType");
			string order = GetPropertyString("Order");
			string objectType = GetPropertyString("AlveVikType");

			// The status is not checked; only a missing timer id is reported, as a line appended
			// to Macro.ErrorMessage.
			if (ObjectId == 0)
			{
				Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_ObjectIdRequired", ruleType, order, objectType) + Environment.NewLine;
				isValid = false;
			}

			return isValid;
		}
	}
}
