/*
 * Defines a macro action that starts a chosen timer for a set duration. StateTime holds the
 * duration, and StateTimeDuration carries it through XML serialization. GetRuleMarkup puts the
 * duration and timer name into the localized rule text. ValidateData requires a timer id and at
 * least one condition in the macro that can start the action.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	/// <summary>
	/// Timer Action.
	/// </summary>
	[Serializable]
	public class TimerAction : MacroActionRule
	{
		/// <summary>
		/// Initializes TimerAction
		/// </summary>
		public TimerAction()
			: base()
		{
		}

		/// <summary>
		/// ObjectId
		/// </summary>
		[LocDisplayName("CommandManagement_Timer_ObjectId_DisplayName")]
		[LocDescription("CommandManagement_Timer_ObjectId_Description")]
		[LocCategory("MacroRule_Category_Subject", 2)]
		[SortedProperty(4)]
		[MainProperty(true)]
		[AlveVikType(OpenAlveVikType.Timer)]
		[TypeConverter(typeof(AlveVikOfSiteConverter))]
		public override long ObjectId
		{
			get { return base.ObjectId; }
			set { base.ObjectId = value; }
		}

		/// <summary>
		/// Alvevik type
		/// </summary>
		[LocDisplayName("MacroRule_Display_AlveVikType")]
		[LocDescription("MacroRule_Description_AlveVikType")]
		[LocCategory("AlveVik_Category_Identification")]
		public override OpenAlveVikType AlveVikType
		{
			get { return OpenAlveVikType.Timer; }
		}

		/// <summary>
		/// Activation Time
		/// </summary>
		[LocDisplayName("MacroRule_Display_ActivationTime")]
		[LocDescription("MacroRule_Description_ActivationTime")]
		[LocCategory("AlveVik_Category_Miscellaneous", 3)]
		[SortedProperty(5)]
		[MainProperty(true)]
		[TypeConverter(typeof(TimeSpanConverter))]
		[PropertyValidator(typeof(PropertyValidatorMacroEventTime))]
		[XmlIgnore]
		public TimeSpan StateTime
		{
			get { return stateTime; }
			set { stateTime = value; }
		}
		/// <summary>
		/// The duration the timer runs; XmlIgnore on StateTime leaves serialization to
		/// StateTimeDuration.
		/// </summary>
		private TimeSpan stateTime;

		/// <summary>
		/// Sets state time duration
		/// </summary>
		[Browsable(false)]
		public string StateTimeDuration
		{
			// XML duration format: ten seconds becomes PT10S, and a malformed string makes
			// XmlConvert.ToTimeSpan throw FormatException.
			get { return System.Xml.XmlConvert.ToString(stateTime); }
			set { stateTime = System.Xml.XmlConvert.ToTimeSpan(value); }
		}

		/// <summary>
		/// Gets the macro rule markup.
		/// </summary>
		/// <param name="startMarkup">The start markup.</param>
		/// <param name="endMarkup">The end markup.</param>
		/// <returns>localized Macro Rule markup for "Timer ON Timer 1 for 00:00:10".</returns>
		public override string GetRuleMarkup(string startMarkup, string endMarkup)
		{
			// Unlike TimerCondition, which shows the id, the text uses the timer's name.
			string objectName = GetObjectName();
			string tDuration = GetPropertyString("StateTime");
			string resourceString = "MacroRule_Text_TimerAction";
			string result = GetResourceStringWithMarkupParameters(resourceString, startMarkup, endMarkup, tDuration, objectName);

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

			// Both checks always run, so a rule missing both its timer and a usable condition
			// reports two messages.
			if (ObjectId == 0)
			{
				Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_ObjectId", ruleType, order, objectType) + Environment.NewLine;
				isValid = false;
			}

            if (!validateCondition(rules)) 
            {
                Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_TimerConditionRequired", ruleType, order, objectType) + Environment.NewLine;
                isValid = false;
            }

			return isValid;
		}

        /// <summary>
        /// Returns true if at least one condition can start the action. An area condition with
        /// neither a trigger id nor AreaConditionOnly is skipped. A time schedule condition is
        /// skipped once an Alarm-type condition has appeared earlier in the list. Every other
        /// condition counts, the Alarm one included, and an empty list gives false.
        /// </summary>
        private static bool validateCondition(MacroRuleCollection rules)
        {
            bool valid = true;
            bool has = false;
            bool hasArea = false;

            foreach (MacroConditionRule rule in rules.Conditions)
            {
                if (rule.AlveVikType == OpenAlveVikType.Alarm)
                {
                    hasArea = true;
                }
                else if (rule.AlveVikType == OpenAlveVikType.Area)
                {
                    // The cast expects every Area-type condition to be an AreaCondition; any other
                    // class throws InvalidCastException.
                    AreaCondition areaCondition = (AreaCondition)rule;
                    if (!areaCondition.TriggerIdSpecified && !areaCondition.AreaConditionOnly)
                    {
                        continue;
                    }
                }
                else if (rule.AlveVikType == OpenAlveVikType.TimeSchedule && hasArea)
                {
                    // Order matters only for time schedule conditions: [TimeSchedule] alone
                    // returns true, [Alarm, TimeSchedule] returns true through the Alarm entry,
                    // and [Area without trigger] returns false.
                    continue;
                }
                // valid stays true throughout, so has becomes true once any condition reaches this
                // line.
                has |= valid;
            }
           
            return has;
        }
	}
}
