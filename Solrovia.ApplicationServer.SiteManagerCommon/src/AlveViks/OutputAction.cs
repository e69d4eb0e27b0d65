/*
 * Describes an action on an output point as a macro rule: set its disabled or isolated status, or
 * drive it to a state, either indefinitely or for a timed duration. The property setters keep
 * these values consistent: choosing Disabled or Isolated, a non-Activated state, or an Indefinite
 * duration resets the settings that depend on it. GetRuleMarkup turns the current values into a
 * readable sentence, and ValidateData appends an error for each missing requirement to the owning
 * macro. The nested converters let the property grid edit the state, duration type and time only
 * while the setting they depend on allows it. The time is serialized through the StateTimeDuration
 * string rather than the TimeSpan itself.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common;
using VisualHint.SmartPropertyGrid;
using System.Xml;
using System.Text;
using Solrovia.ResourceManagement;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// One output-point action, edited in the property grid and serialized with its macro.
    /// </summary>
    [Serializable]
    public class OutputAction : MacroActionRule
    {
        /// <summary>
        /// Setters write these fields directly, so a reset made in one setter does not run the
        /// other setters' logic.
        /// </summary>
        private DisabledStatus disabled;
        private IsolatedStatus isolated;
        private DurationType stateDurationType;
        private TimeSpan stateTime;
        private StatusCondition stateValue;

        #region Properties

        /// <summary>
        /// RefreshProperties.All makes the grid re-read every property after a change, so the
        /// values cleared by this setter show at once.
        /// </summary>
        [Browsable(true)]
        [LocDisplayName("MacroRule_Display_DisabledStatus")]
        [LocDescription("MacroRule_Description_DisabledStatus")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedPropertyAttribute(6)]
        [MainProperty(true)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public DisabledStatus DisabledStatus
        {
            get => disabled;

            set
            {
                disabled = value;
                // A disabled output carries no activation: its state, duration type and time go
                // back to None, Indefinite and zero. Setting the status back to None does not
                // restore them.
                if (disabled == DisabledStatus.Disabled)
                {
                    stateValue = StatusCondition.None;
                    stateDurationType = DurationType.Indefinite;
                    stateTime = TimeSpan.Zero;
                }
            }
        }

        [Browsable(false)]
        [XmlIgnore]
        public override bool IsEventAction
        {
            get
            {
                // If not isolated and not disabled and StateValue is Active then the action occurs if
                // indefinite or 5 seconds or less.  Otherwise the action does not occur.
                if ((isolated == IsolatedStatus.None) && (disabled == DisabledStatus.None) && (StateValue == StatusCondition.Activated))
                {
                    if (stateDurationType == DurationType.Indefinite) return true;
                    // A time of 00:00:05 gives TotalSeconds 5 and counts as an event; 00:00:05.5
                    // gives 5.5 and does not. A zero time under a TimeSpan duration also passes
                    // this test.
                    if (stateTime.TotalSeconds <= 5) return true;
                }
                return false;
            }
        }

        [Browsable(true)]
        [LocDisplayName("MacroRule_Display_IsolatedStatus")]
        [LocDescription("MacroRule_Description_IsolatedStatus")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedPropertyAttribute(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public IsolatedStatus IsolatedStatus
        {
            get => isolated;

            set
            {
                isolated = value;
                // Isolation clears the activation settings in the same way as Disabled, and
                // returning to None leaves them cleared.
                if (isolated == IsolatedStatus.Isolated)
                {
                    stateValue = StatusCondition.None;
                    stateDurationType = DurationType.Indefinite;
                    stateTime = TimeSpan.Zero;
                }
            }
        }

        /// <summary>
        /// Overridden only to attach grid attributes restricting the subject to output points; get
        /// and set pass straight to the base.
        /// </summary>
        [LocDisplayName("CommandManagement_Output_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Output_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject", 2)]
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
        /// Fixed for this rule type, so there is no setter.
        /// </summary>
        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override Messaging.OpenAlveVikType AlveVikType => Messaging.OpenAlveVikType.POBCOutputPoint;

        [LocDisplayName("MacroRule_Display_ActivationDurationType")]
        [LocDescription("MacroRule_Description_ActivationDurationType")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [SortedPropertyAttribute(8)]
        [MainProperty(true)]
        [SolroviaResourceEnum("Display_DurationType_{0}")]
        [TypeConverter(typeof(StateDurationTypeEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public DurationType StateDurationType
        {
            get => stateDurationType;

            set
            {
                stateDurationType = value;

                // Switching to Indefinite drops any time. Switching to TimeSpan keeps the current
                // time, which may still be zero; ValidateData reports that case.
                if (stateDurationType == DurationType.Indefinite)
                {
                    stateTime = TimeSpan.Zero;
                }
            }
        }

        /// <summary>
        /// Excluded from XML because XmlSerializer does not handle TimeSpan well; StateTimeDuration
        /// carries the value instead. The setter applies no reset or range check of its own.
        /// </summary>
        [LocDisplayName("MacroRule_Display_ActivationTime")]
        [LocDescription("MacroRule_Description_ActivationTime")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [SortedPropertyAttribute(9)]
        [MainProperty(true)]
        [TypeConverter(typeof(StateTimeConverter))]
        [PropertyValidatorAttribute(typeof(PropertyValidatorMacroEventTime))]
        [XmlIgnore]
        public System.TimeSpan StateTime
        {
            get => stateTime;

            set => stateTime = value;
        }

        [Browsable(false)]
        public string StateTimeDuration
        {
            // XmlConvert writes an ISO 8601 duration, so 90 seconds becomes "PT1M30S". On reading,
            // a malformed string makes ToTimeSpan throw a FormatException.
            get => System.Xml.XmlConvert.ToString(stateTime);

            set => stateTime = System.Xml.XmlConvert.ToTimeSpan(value);
        }

        [LocDisplayName("MacroRule_Display_StateValue")]
        [LocDescription("MacroRule_Description_StateValue")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedPropertyAttribute(7)]
        [MainProperty(true)]
        [SolroviaResourceEnum(AllowedValues = new object[] { StatusCondition.None, StatusCondition.Activated, StatusCondition.Deactivated })]
        [TypeConverter(typeof(StateValueEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public StatusCondition StateValue
        {
            get => stateValue;

            set
            {
                stateValue = value;

                // Only Activated can carry a duration, so both None and Deactivated force
                // Indefinite and a zero time.
                if (stateValue != StatusCondition.Activated)
                {
                    stateDurationType = DurationType.Indefinite;
                    stateTime = TimeSpan.Zero;
                }
            }
        }
        #endregion //Properties

        /// <summary>
        /// Builds the sentence in order: isolated clause, disabled clause, state clause, then the
        /// duration ending. The first clause written uses the Start resource and every later clause
        /// uses Extra. For example, with only Isolated set, the Start text is followed directly by
        /// the End text, because the isolated setter has already forced the state to None and the
        /// duration to Indefinite.
        /// </summary>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            StringBuilder sb = new StringBuilder();
            string objectName = this.GetObjectName();

            string resourceString = "MacroRule_Text_OutputAction_Start";
            // A nonzero enum value means a status has been chosen.
            if (isolated != 0)
            {
                string propName = this.GetPropertyString("IsolatedStatus");
                string text = MacroRule.GetResourceStringWithMarkupParameters(resourceString, startMarkup, endMarkup,
                    propName, objectName);
                sb.Append(text);
                resourceString = "MacroRule_Text_OutputAction_Extra";
            }

            if (disabled != 0)
            {
                string propName = this.GetPropertyString("DisabledStatus");
                string text = MacroRule.GetResourceStringWithMarkupParameters(resourceString, startMarkup, endMarkup,
                    propName, objectName);
                sb.Append(text);
                resourceString = "MacroRule_Text_OutputAction_Extra";
            }

            // The Length check guarantees the sentence has a start clause. When nothing is set,
            // the StateValue clause is written with the Start resource, even though the state is
            // None.
            if (stateValue != StatusCondition.None || sb.Length == 0)
            {
                string propName = this.GetPropertyString("StateValue");
                string text = MacroRule.GetResourceStringWithMarkupParameters(resourceString, startMarkup, endMarkup,
                    propName, objectName);
                sb.Append(text);
                sb.Append(" ");
            }

            // An Indefinite ending needs only the object name. A timed ending also passes the
            // formatted StateTime text.
            if (stateDurationType == DurationType.Indefinite)
            {
                resourceString = "MacroRule_Text_OutputAction_End";
                string text = MacroRule.GetResourceStringWithMarkupParameters(resourceString, startMarkup, endMarkup,
                    objectName);
                sb.Append(text);
            }
            else
            {
                resourceString = "MacroRule_Text_OutputAction_EndDuration";
                string durationStr = this.GetPropertyString("StateTime");
                string text = MacroRule.GetResourceStringWithMarkupParameters(resourceString, startMarkup, endMarkup,
                    durationStr, objectName);
                sb.Append(text);
            }
            return sb.ToString();
        }

        /// <summary>
        /// All three checks always run, so the macro's ErrorMessage collects one line for every
        /// failing requirement, not only the first.
        /// </summary>
        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool ruleIsOk = true;
            string typeStr = GetPropertyString("RuleType");
            string orderStr = GetPropertyString("Order");
            string pobStr = GetPropertyString("AlveVikType");
            // A zero id means no output point has been chosen.
            if (ObjectId == 0)
            {
                this.Macro.ErrorMessage +=
                    ResourceManager.GetString("Macro_Error_ObjectIdRequired",
                        typeStr, orderStr, pobStr) +
                    Environment.NewLine;
                ruleIsOk = false;
            }

            // The action must do something: be isolated, be disabled, or have a state.
            if (isolated == IsolatedStatus.None && disabled == DisabledStatus.None && stateValue == StatusCondition.None)
            {
                this.Macro.ErrorMessage +=
                    ResourceManager.GetString("Macro_Error_OneStateRequired",
                        typeStr, orderStr, pobStr) +
                    Environment.NewLine;
                ruleIsOk = false;
            }

            // A timed duration needs a nonzero time. Indefinite durations always hold zero, so
            // they never trip this check.
            if (stateDurationType == DurationType.TimeSpan && stateTime.Equals(TimeSpan.Zero))
            {
                this.Macro.ErrorMessage +=
                    ResourceManager.GetString("Macro_Error_TimeRequired",
                        typeStr, orderStr, pobStr) +
                    Environment.NewLine;
                ruleIsOk = false;
            }

            return ruleIsOk;
        }

        #region TypeConverters

        /// <summary>
        /// Grid converter that controls whether StateValue can be edited.
        /// </summary>
        private class StateValueEnumConverter : SolroviaResourceEnumConverter
        {
            public StateValueEnumConverter(Type type) : base(type)
            {
            }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                OutputAction action = context.Instance as OutputAction;
                if (action != null)
                {
                    // The state is editable only while the output is neither isolated nor
                    // disabled, which matches the setters that clear it in those cases. Any
                    // instance that is not an OutputAction gets false.
                    return action.IsolatedStatus != IsolatedStatus.Isolated &&
                           action.DisabledStatus != DisabledStatus.Disabled;
                }
                return false;
            }
        }

        /// <summary>
        /// The duration type applies only to an Activated state, matching the StateValue setter,
        /// which forces Indefinite otherwise.
        /// </summary>
        private class StateDurationTypeEnumConverter : SolroviaResourceEnumConverter
        {
            public StateDurationTypeEnumConverter(Type type) : base(type)
            {
            }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                OutputAction action = context.Instance as OutputAction;
                if (action != null)
                {
                    return action.StateValue == StatusCondition.Activated;
                }
                return false;
            }
        }

        /// <summary>
        /// Reports no conversion from typed input unless the duration type is TimeSpan, so a time
        /// cannot be entered for an Indefinite activation.
        /// </summary>
        private class StateTimeConverter : TimeSpanConverter
        {
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                OutputAction action = context.Instance as OutputAction;
                if (action != null)
                {
                    if (action.StateDurationType == DurationType.TimeSpan)
                    {
                        return base.CanConvertFrom(context, sourceType);
                    }
                }
                return false;
            }
        }

        #endregion TypeConverters
    }
}
