/*
 * Describes a macro action that drives a trigger object into a chosen state, optionally for a set
 * time, and can also give a running state. The StateValue, StateDurationType and StateTime setters
 * keep one another consistent. The nested converters make the property grid follow those same
 * rules when enabling or parsing fields. GetRuleMarkup builds readable rule text from resource
 * strings. ValidateData adds one error line per failed check to the owning macro's ErrorMessage.
 * StateTime is persisted only through the StateTimeDuration string.
 */
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using System;
using System.ComponentModel;
using System.Xml;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
	public class TriggerAction : MacroActionRule
	{
		#region properties,
		[Browsable(false), System.Xml.Serialization.XmlIgnore]
		public override bool IsEventAction
		{
			get
			{
				// The action counts as an event only while activating, and then only if it is
				// indefinite or lasts 5 seconds or less. For example, Activated for 5s gives true,
				// 6s gives false, and any other StateValue gives false.
				if (this.StateValue == StatusCondition.Activated)
				{
					if ((this.stateDurationType == DurationType.Indefinite)
					|| (this.stateTime.TotalSeconds <= 5))
					{
						return true;
					}
				}
				return false;
			}
		}

		[SortedProperty(4), LocCategory("MacroRule_Category_Subject", 2), LocDescription("CommandManagement_Trigger_ObjectId_Description"), LocDisplayName("CommandManagement_Trigger_ObjectId_DisplayName"), MainProperty(true)]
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
				// Fixed at Trigger with no setter, so the grid cannot change the kind of object
				// this rule targets.
				return OpenAlveVikType.Trigger;
			}
		}
		#endregion
		/// <summary>
		/// Lets the grid enable the duration type only while StateValue is Activated, and never
		/// when the instance is not a TriggerAction. This mirrors the StateValue setter, which
		/// forces Indefinite for every other state.
		/// </summary>
		private class StateDurationTypeEnumConverter : SolroviaResourceEnumConverter
		{
			public StateDurationTypeEnumConverter(Type type)
				: base(type)
			{
			}

			public override bool IsEnabled(ITypeDescriptorContext context)
			{
				TriggerAction data = context.Instance as TriggerAction;
				if (data != null)
				{
					return data.StateValue == StatusCondition.Activated;
				}

				return false;
			}
		}

		private class StateTimeConverter : System.ComponentModel.TimeSpanConverter
		{
			/// <summary>
			/// Refuses conversion from any source type unless the duration type is TimeSpan, so
			/// typed time is rejected while the action is indefinite.
			/// </summary>
			public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
			{
				TriggerAction data = context.Instance as TriggerAction;
				if (data != null)
				{
					if (data.StateDurationType == DurationType.TimeSpan)
					{
						return base.CanConvertFrom(context, sourceType);
					}
				}
				return false;
			}
		}
        
		#region Properties
		[SortedProperty(6), LocCategory("AlveVik_Category_Miscellaneous", 4), LocDescription("MacroRule_Description_ActivationDurationType"), LocDisplayName("MacroRule_Display_ActivationDurationType"), MainProperty(true)]
		[SolroviaResourceEnum("Display_DurationType_{0}")]
		[TypeConverter(typeof(StateDurationTypeEnumConverter))]
		[RefreshProperties(RefreshProperties.All)]
		public DurationType StateDurationType
		{
			get
			{
				return this.stateDurationType;
			}
			set
			{
				this.stateDurationType = value;
				// Choosing Indefinite clears any earlier time. Choosing TimeSpan keeps the current
				// value, which ValidateData rejects while it is still zero.
				if (stateDurationType == DurationType.Indefinite)
				{
					this.stateTime = TimeSpan.Zero;
				}
			}
		}

		/// <summary>
		/// Excluded from XML serialization; StateTimeDuration below carries this value instead.
		/// </summary>
		[SortedProperty(7), LocCategory("AlveVik_Category_Miscellaneous", 4), LocDescription("MacroRule_Description_ActivationTime"), LocDisplayName("MacroRule_Display_ActivationTime"), MainProperty(true)]
		[TypeConverter(typeof(StateTimeConverter))]
        [PropertyValidator(typeof(PropertyValidatorMacroEventTime))]
        [System.Xml.Serialization.XmlIgnore]
		public TimeSpan StateTime
		{
			get
			{
				return this.stateTime;
			}
			set
			{
				this.stateTime = value;
			}
		}
		/// <summary>
		/// Used as a XML element for serialization
		/// </summary>
		[Browsable(false)]
		public string StateTimeDuration
		{
			// XmlConvert writes an ISO 8601 duration, e.g. 90 seconds becomes "PT1M30S". A
			// malformed string makes ToTimeSpan throw FormatException.
			get { return XmlConvert.ToString(stateTime); }
			set { stateTime = XmlConvert.ToTimeSpan(value); }
		}

		[SortedProperty(5), LocCategory("MacroRule_Category_Parameters", 3), LocDescription("MacroRule_Description_StateValue"), LocDisplayName("MacroRule_Display_StateValue"), MainProperty(true)]
        [SolroviaResourceEnum(AllowedValues = new object[] { StatusCondition.None, StatusCondition.Activated, StatusCondition.Deactivated }) ]
		[TypeConverter(typeof(SolroviaResourceEnumConverter))]
		[RefreshProperties(RefreshProperties.All)]
		public StatusCondition StateValue
		{
			get
			{
				return this.stateValue;
			}
			set
			{
				this.stateValue = value;
                // Any state other than Activated resets the duration fields, so a time only ever
                // accompanies an activation.
                if (this.stateValue != StatusCondition.Activated)
				{
					this.stateDurationType = DurationType.Indefinite;
					this.stateTime = TimeSpan.Zero;
				}

			}
		}

		[SortedProperty(8), LocCategory("AlveVik_Category_Miscellaneous", 4), LocDescription("MacroRule_Description_RunningState"), LocDisplayName("MacroRule_Display_RunningState"), MainProperty(false)]
		[TypeConverter(typeof(SolroviaResourceEnumConverter))]
		[SolroviaResourceEnum("Macro_Enum_TriggerRunningState_{0}")]
		public TriggerRunningState RunningState { get; set; }

		/// <summary>
		/// New actions start indefinite, with zero time and no state.
		/// </summary>
		DurationType stateDurationType = DurationType.Indefinite;
		TimeSpan stateTime;

		StatusCondition stateValue = StatusCondition.None;
		#endregion
		
		/// <summary>
		/// The text is built in up to three parts: the state and object name, then either the plain
		/// ending or the ending with a duration, then the running state if one is set.
		/// </summary>
		public override string GetRuleMarkup(string startMarkup, string endMarkup)
		{
			System.Text.StringBuilder ruleText = new System.Text.StringBuilder();

			// Subject of the rule
			string objectName = GetObjectName();

			// State
			string subResourceName = "MacroRule_Text_TriggerAction_Start";
			string subjectValue = GetPropertyString("StateValue");
			string subText = MacroRule.GetResourceStringWithMarkupParameters(subResourceName, startMarkup, endMarkup, subjectValue, objectName);

			ruleText.Append(subText);
			ruleText.Append(" ");

			// Time
			if (stateDurationType == DurationType.Indefinite)
			{
				subResourceName = "MacroRule_Text_TriggerAction_End";

				string objectText = MacroRule.GetResourceStringWithMarkupParameters(subResourceName, startMarkup, endMarkup, objectName);

				// Append to existing
				ruleText.Append(objectText);
			}
			else
			{
				// Time and Subject
				subResourceName = "MacroRule_Text_TriggerAction_EndDuration";
				// The duration is formatted through GetPropertyString, so its display depends on
				// the property's converter rather than on TimeSpan.ToString.
				string subject = GetPropertyString("StateTime");

				string objectText = MacroRule.GetResourceStringWithMarkupParameters(subResourceName, startMarkup, endMarkup, subject, objectName);

				// Append to existing
				ruleText.Append(objectText);
			}

			// Marked up extra optional fields
			if (RunningState != TriggerRunningState.None)
			{
				// If we have already added the above text, we need to add extra
				if (ruleText.Length > 0)
				{
					subResourceName = "MacroRule_Text_Extra";

					string seperatorText = MacroRule.GetResourceStringWithMarkupParameters(subResourceName, startMarkup, endMarkup, new string[1]);

					ruleText.Append(seperatorText);
				}

				// Run as
				subResourceName = "MacroRule_Text_TriggerAction_Running";

				string subject = GetPropertyString("RunningState");
				string objectText = MacroRule.GetResourceStringWithMarkupParameters(subResourceName, startMarkup, endMarkup, subject);

				// Append to existing
				ruleText.Append(objectText);
			}

			return ruleText.ToString();
		}

		/// <summary>
		/// Runs every check instead of stopping at the first failure, so the macro collects all
		/// error lines at once.
		/// </summary>
		public override bool ValidateData(MacroRuleCollection rules)
		{
			bool valid = true;

			string subject = GetPropertyString("RuleType");
			string order = GetPropertyString("Order");
			string alveVikType = GetPropertyString("AlveVikType");

			// An ObjectId of zero is treated as no trigger selected.
			if (this.ObjectId == 0)
			{
                this.Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_ObjectIdRequired", subject, order, alveVikType) + Environment.NewLine;
				valid = false;
			}
			// The rule needs either a state or a running state; either one alone passes.
			if ((stateValue == StatusCondition.None) &&
				(RunningState == TriggerRunningState.None))
			{
				this.Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_StateRequired", subject, order, alveVikType) + Environment.NewLine;
				valid = false;
			}
			if (stateDurationType == DurationType.TimeSpan)
			{
				// Catches switching to TimeSpan without entering a time, e.g. Activated with
				// TimeSpan and 00:00:00 fails.
				if (stateTime.Equals(TimeSpan.Zero))
				{
					this.Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_TimeRequired", subject, order, alveVikType) + Environment.NewLine;
					valid = false;
				}
			}
			return valid;
		}
	}
}
