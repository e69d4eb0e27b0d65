using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Xml.Serialization;
using Solrovia.Emcs.Translation.Zendenex.Configuration;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Macro condition that fires on an alarm input, either one input chosen by ObjectId or every
    /// input of a MainCategory; the two modes exclude each other and the setters keep them in step.
    /// </summary>
    [Serializable]
    public class InputCondition : MacroConditionRule
    {
        /// <summary>
        /// Sentinel outside the MainCategory enum meaning "use ObjectId instead of a category"; it
        /// is the field default, so a new rule starts in single-input mode.
        /// </summary>
        public const MainCategory SpecificInputIndicator = (MainCategory)(-1);

        private InputNotificationLevel notificationLevel;

        /// <summary>
        /// Holds either SpecificInputIndicator or a real category, never both with a nonzero
        /// ObjectId, because each setter clears the other mode.
        /// </summary>
        private MainCategory inputCategory = InputCondition.SpecificInputIndicator;
        /// <summary>
        /// MainCategory that the macro should associate to, allowing for the macro to activate on
        /// any input and restore of that type<br />
        /// - Set to InputCondition.SpecificInputIndicator if ObjectId should be used instead<br />
        /// - Intentional that there is no debug state for this<br />
        /// </summary>
        [LocDisplayName("MacroRule_Display_InputCategory")]
        [LocDescription("MacroRule_Description_InputCategory")]
        [LocCategory("MacroRule_Category_Subject", 4)]
        [SortedProperty(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(MainCategoryEnumConverter))]
        [SolroviaResourceEnum("Input_Enum_MainCategory_{0}")]
        [RefreshProperties(RefreshProperties.All)]
        public MainCategory InputCategory
        {
            get
            {
                return inputCategory;
            }
            set
            {
                inputCategory = value;
                // Choosing a real category drops the single input and forces Alarm/All, the only
                // status values the grid leaves enabled outside single-input mode (see the
                // converters' IsEnabled).
                if (inputCategory != InputCondition.SpecificInputIndicator)
                {
                    ObjectId = 0;
                    StatusCondition = StatusCondition.Alarm;
                    StatusAlarmCondition = StatusAlarmCondition.All;
                }
            }
        }

        /// <summary>
        /// Used by OpenSolrovia serialization to determine if the InputCategory property should be included.
        /// It should be included when it is not left at the default value.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public bool InputCategorySpecified
        {
            get
            {
                // False at the sentinel, so single-input rules serialize without InputCategory and
                // read back with the field default.
                return (inputCategory != InputCondition.SpecificInputIndicator);
            }
        }

        [LocDisplayName("MacroRule_Display_NotificationLevel")]
        [LocDescription("MacroRule_Description_NotificationLevel")]
        [LocCategory("MacroRule_Category_Parameters", 6)]
        [SortedProperty(6)]
        [MainProperty(true)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public InputNotificationLevel NotificationLevel
        {
            get
            {
                return notificationLevel;
            }
            set
            {
                notificationLevel = value;
                // A notified alarm pins the status to Alarm/All; the status properties are
                // disabled unless the level is InternalCondition, so no other value could be
                // chosen here.
                if (notificationLevel == InputNotificationLevel.NotifiedAlarm)
                {
                    StatusCondition = StatusCondition.Alarm;
                    StatusAlarmCondition = StatusAlarmCondition.All;
                }
            }
        }

        [LocDisplayName("CommandManagement_Input_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Input_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject", 5)]
        [SortedProperty(5)]
        [MainProperty(true)]
        [AlveVikType(OpenAlveVikType.Input)]
        [TypeConverter(typeof(AlveVikOfSiteConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public override long ObjectId
        {
            get
            {
                return base.ObjectId;
            }
            set
            {
                base.ObjectId = value;
                // Only a nonzero id switches back to single-input mode; setting 0, as the
                // InputCategory setter does, leaves the chosen category untouched.
                if (value != 0)
                {
                    // Writes the field, not the property, to skip the InputCategory setter, which
                    // would reset ObjectId to 0 again.
                    inputCategory = InputCondition.SpecificInputIndicator;
                }
            }
        }

        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override OpenAlveVikType AlveVikType
        {
            get
            {
                return OpenAlveVikType.Input;
            }
        }

        [LocDisplayName("MacroRule_Display_StatusAlarmCondition")]
        [LocDescription("MacroRule_Description_StatusAlarmCondition")]
        [LocCategory("MacroRule_Category_Parameters", 9)]
        [SortedProperty(9)]
        [MainProperty(true)]
        [TypeConverter(typeof(StatusAlarmConditionConverter))]
        public StatusAlarmCondition StatusAlarmCondition { get; set; }

        private StatusCondition statusCondition = StatusCondition.Alarm;
        [LocDisplayName("MacroRule_Display_StatusCondition")]
        [LocDescription("MacroRule_Description_StatusCondition")]
        [LocCategory("MacroRule_Category_Parameters", 8)]
        [SortedProperty(8)]
        [MainProperty(true)]
        [SolroviaResourceEnum(AllowedValues = new object[] {
            StatusCondition.Alarm,
            StatusCondition.Normal,
            StatusCondition.Soaked,
            StatusCondition.Isolated,
            StatusCondition.Suspicion })]
        [TypeConverter(typeof(StatusConditionConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public StatusCondition StatusCondition
        {
            get
            {
                return statusCondition;
            }
            set
            {
                statusCondition = value;
                // StatusAlarmCondition only refines the Alarm state, so any other state resets it
                // to All.
                if (statusCondition != StatusCondition.Alarm)
                {
                    StatusAlarmCondition = StatusAlarmCondition.All;
                }
            }
        }

        [LocDisplayName("MacroRule_Display_StatusTransition")]
        [LocDescription("MacroRule_Description_StatusTransition")]
        [LocCategory("MacroRule_Category_Parameters", 7)]
        [SortedProperty(7)]
        [MainProperty(true)]
        [PropertyFeel("radiobutton")]
        [PropertyHeightMultiplier(2)]
        [PropertyLook(typeof(PropertyRadioButtonLook))]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        public StatusConditionTransition StatusTransition { get; set; }

        /// <summary>
        /// Builds readable rule text from three resource families: the subject key picks
        /// "InputCondition" or "InputCategory" by mode, the trigger key picks "Event" or
        /// "Condition" by notification level, and the alarm part names the more specific status.
        /// Example: category mode with NotifiedAlarm reads
        /// "MacroRule_Text_InputCategory_NotifiedAlarm".
        /// </summary>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            string resourceKey;
            string valueString;
            if (inputCategory == InputCondition.SpecificInputIndicator)
            {
                resourceKey = "MacroRule_Text_InputCondition_" + NotificationLevel.ToString();
                valueString = GetPropertyString("ObjectId");
            }
            else
            {
                resourceKey = "MacroRule_Text_InputCategory_" + NotificationLevel.ToString();
                valueString = GetPropertyString("InputCategory");
            }

            string triggerKey;
            // Notified alarms are treated as events and internal conditions as states, so the
            // transition wording differs.
            if (NotificationLevel == InputNotificationLevel.NotifiedAlarm)
            {
                triggerKey = "StatusConditionTransition_Event_" + StatusTransition.ToString();
            }
            else
            {
                triggerKey = "StatusConditionTransition_Condition_" + StatusTransition.ToString();
            }
            string triggerString = ResourceManagement.ResourceManager.GetString(triggerKey);            

            string alarmKey;
            // The alarm sub-condition is shown only when it narrows Alarm; with None, or a
            // non-Alarm status, the plain status name is used.
            if (StatusCondition == StatusCondition.Alarm && StatusAlarmCondition != StatusAlarmCondition.All)
            {
                alarmKey = "StatusAlarmCondition";
            }
            else
            {
                alarmKey = "StatusCondition";
            }
            string alarmString = GetPropertyString(alarmKey);

            string ruleMarkup = GetResourceStringWithMarkupParameters(resourceKey, startMarkup, endMarkup, valueString, triggerString, alarmString);
            return ruleMarkup;
        }

        /// <summary>
        /// Appends a localized error to Macro.ErrorMessage rather than throwing, so one pass can
        /// collect errors from every rule; the rules argument is not read here.
        /// </summary>
        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool valid = true;

            // Macro Rule does not have a value for the InputCategory or ObjectId
            string ruleTypeString = GetPropertyString("RuleType");
            string orderString = GetPropertyString("Order");
            string alveVikTypeString = GetPropertyString("AlveVikType");
            // A rule needs a category or a nonzero input; the sentinel with ObjectId 0 has no
            // subject at all.
            if (inputCategory == InputCondition.SpecificInputIndicator && ObjectId == 0)
            {
                Macro.ErrorMessage += ResourceManagement.ResourceManager.GetString("Macro_Error_ObjectIdOrCategoryRequired",
                    ruleTypeString, orderString, alveVikTypeString) + Environment.NewLine;
                valid = false;
            }

            return valid;
        }

        /// <summary>
        /// Adds the sentinel as a first, selectable "specific input" entry ahead of the real
        /// categories so the grid can show and choose single-input mode.
        /// </summary>
        internal class MainCategoryEnumConverter : SolroviaResourceEnumConverter
        {
            /// <summary>
            /// Initializes a new instance of the SolroviaResourceEnumConverter class for the specified type.
            /// </summary>
            /// <param name="type">An <see cref="T:System.Type" /> that represents the type of enumeration to associate with this enumeration converter.</param><exception cref="T:System.ArgumentNullException">The type parameter cannot be null. </exception><exception cref="T:System.ArgumentException">The type parameter must be an enumeration type. </exception>
            public MainCategoryEnumConverter(Type type) : base(type) { }

            /// <summary>
            /// Creates a lookup table for the values and descriptions.
            /// Adds in the SpecificInput value to be used as a place holder for ObjectId filtering.
            /// </summary>
            /// <returns>A lookup dictionary with values to be converted for display.</returns>
            protected override IDictionary<Enum, string> CreateLookup(ITypeDescriptorContext context)
            {
                IDictionary<Enum, string> returnDictionary = new Dictionary<Enum, string>();
                string valueString = ResourceManagement.ResourceManager.GetString("Macro_Input_Enum_MainCategory_SpecificInput");
                // Added before the base entries; Dictionary.Add throws on a duplicate key, so this
                // relies on the base lookup never holding the value -1.
                returnDictionary.Add(InputCondition.SpecificInputIndicator, valueString);
                IDictionary<Enum, string> baseLookup = base.CreateLookup(context);
                foreach (KeyValuePair<Enum, string> pair in baseLookup)
                {
                    returnDictionary.Add(pair.Key, pair.Value);
                }
                return returnDictionary;
            }
        }

        private class StatusAlarmConditionConverter : SolroviaResourceEnumConverter
        {
            /// <summary>
            /// Initializes a new instance of the SolroviaResourceEnumConverter class for the specified type.
            /// </summary>
            /// <param name="type">An <see cref="T:System.Type" /> that represents the type of enumeration to associate with this enumeration converter.</param><exception cref="T:System.ArgumentNullException">The type parameter cannot be null. </exception><exception cref="T:System.ArgumentException">The type parameter must be an enumeration type. </exception>
            public StatusAlarmConditionConverter(Type type) : base(type) { }

            /// <summary>
            /// True if the property should be enabled (white background). False if the property should be disabled (grey background).
            /// </summary>
            /// <returns></returns>
            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                InputCondition instance = context.Instance as InputCondition;
                if (instance != null)
                {
                    // Editable only for a single input with an internal condition whose status is
                    // Alarm, the one case where the setters do not force All.
                    bool enableProperty = instance.InputCategory == InputCondition.SpecificInputIndicator &&
                                          instance.NotificationLevel == InputNotificationLevel.InternalCondition &&
                                          instance.StatusCondition == StatusCondition.Alarm;
                    return enableProperty;
                }
                return false; // Should never be reached
            }
        }

        private class StatusConditionConverter : SolroviaResourceEnumConverter
        {
            /// <summary>
            /// Initializes a new instance of the SolroviaResourceEnumConverter class for the specified type.
            /// </summary>
            /// <param name="type">An <see cref="T:System.Type" /> that represents the type of enumeration to associate with this enumeration converter.</param><exception cref="T:System.ArgumentNullException">The type parameter cannot be null. </exception><exception cref="T:System.ArgumentException">The type parameter must be an enumeration type. </exception>
            public StatusConditionConverter(Type type) : base(type) { }

            /// <summary>
            /// True if the property should be enabled (white background). False if the property should be disabled (grey background).
            /// </summary>
            /// <returns></returns>
            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                InputCondition instance = context.Instance as InputCondition;
                if (instance != null)
                {
                    // Editable only for a single input with an internal condition; elsewhere the
                    // setters pin it to Alarm.
                    bool enableProperty = instance.InputCategory == InputCondition.SpecificInputIndicator &&
                                          instance.NotificationLevel == InputNotificationLevel.InternalCondition;
                    return enableProperty;
                }
                return false; // Should never be reached
            }
        }

    }
}
