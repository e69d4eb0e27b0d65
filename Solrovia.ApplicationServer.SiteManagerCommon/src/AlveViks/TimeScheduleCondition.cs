/*
 * Defines a macro event condition on a time schedule that works in one of two modes. In the first
 * mode it watches a chosen schedule object for a status transition. In the second it acts as an
 * alarm event fired on selected weekdays, either at a time of day or from an area condition of the
 * same macro. The ObjectId and AlarmEvent setters switch between the modes and reset the other
 * mode's settings, and the AlarmEventType setter clears the fields of the sub-mode not chosen.
 * Nested converters and an editor read the instance's mode through the property grid context, so
 * each field is editable only where it applies, while GetRuleMarkup and ValidateData branch on the
 * same flags.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Resources;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using ResourceManager = Solrovia.ResourceManagement.ResourceManager;
using VisualHint.SmartPropertyGrid;
using System.Windows.Forms;
using System.Drawing.Design;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
	/// <summary>
	/// Time Schedule Status Condition
	/// </summary>
	[Serializable]
	public class TimeScheduleCondition : MacroEventConditionRule
	{
        /// <summary>
        /// Enum converter for StatusTransition; it leaves the field editable except when the rule
        /// is an alarm event driven by an area condition.
        /// </summary>
        private class StatusTransitionEnumConverter : SolroviaResourceEnumConverter
        {
            public StatusTransitionEnumConverter(Type type) : base(type)
            {              
            }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                TimeScheduleCondition tSchedule = context.Instance as TimeScheduleCondition;

                if (tSchedule != null)
                {
                    // The field stays enabled in schedule mode and in the alarm time-of-day
                    // sub-mode; for any instance that is not a TimeScheduleCondition it is
                    // disabled.
                    return !tSchedule.isAlarmEvent || tSchedule.alarmEventType != AlarmEventType.AreaCondition;
                }

                return false;
            }
        }

        /// <summary>
        /// Enum converter shared by AlarmEventType and Weekdays; both are editable only while
        /// AlarmEvent is on.
        /// </summary>
        private class AlarmEventEnumConverter : SolroviaResourceEnumConverter 
        {
            public AlarmEventEnumConverter(Type type) : base (type)
            {
            }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                TimeScheduleCondition tSchedule = context.Instance as TimeScheduleCondition;

                if (tSchedule != null)
                {
                    return tSchedule.isAlarmEvent;
                }

                return false;
            }
        }

        /// <summary>
        /// Int64 converter for EventId: CanConvertFrom returns false outside alarm time-of-day
        /// mode, so the grid cannot parse typed input there.
        /// </summary>
        private class AlarmEventInt64Converter : Int64Converter
        {
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                return isEnabled(context) && base.CanConvertFrom(context, sourceType);
            }

            private static bool isEnabled(ITypeDescriptorContext context)
            {
                TimeScheduleCondition tSchedule = context.Instance as TimeScheduleCondition;

                if (tSchedule != null)
                {
                    return tSchedule.isAlarmEvent && tSchedule.AlarmEventType == AlarmEventType.TimeOfDay;
                }

                return false;
            }
        }

        /// <summary>
        /// Hour-minute converter for AlarmTime that accepts input only in alarm time-of-day mode;
        /// it reads the public AlarmEventType, which returns the same field as alarmEventType.
        /// </summary>
        private class AlarmTimeSpanConverter : HourMinConverter
        { 
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                TimeScheduleCondition tSchedule = context.Instance as TimeScheduleCondition;

                if (tSchedule != null)
                {
                    return tSchedule.isAlarmEvent && tSchedule.AlarmEventType == AlarmEventType.TimeOfDay;
                }

                return false;
            }

        }

        /// <summary>
        /// Offers the macro's area conditions as an exclusive drop-down of labels such as "Area
        /// condition 2", each mapped to that condition's Order, and translates between label and
        /// number.
        /// </summary>
        private class AreaConditionConverter : Int32Converter
        {
            public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                if (context == null) return null;
                if (context.PropertyDescriptor == null) return null;

                TimeScheduleCondition schedule = context.Instance as TimeScheduleCondition;
                if (schedule == null) return null;
                
                // The cache is an instance field reused on every call, so it is emptied first;
                // ConvertTo and ConvertFrom read whatever this call leaves in it.
                list.Clear();
                
                // Only AreaCondition rules are listed and other condition types are skipped;
                // Dictionary.Add throws ArgumentException if two area conditions share an Order,
                // because their labels would be equal.
                foreach (MacroConditionRule rule in schedule.Macro.Rules.Conditions)
                {
                    AreaCondition area = rule as AreaCondition;
                    if (area != null)
                    {
                        // Example: a condition with Order 3 yields the key "Area condition 3" with
                        // value 3.
                        string item = string.Format(System.Globalization.CultureInfo.InvariantCulture, "Area condition {0}", area.Order);
                        
                        list.Add(item, area.Order);
                    }
                }

                return new StandardValuesCollection(list.Values);
            }

            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                return true;
            }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                // Standard values are offered only in alarm area-condition mode.
                return IsEnabled(context);
            }

            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                return base.CanConvertTo(context, destinationType);
            }

            public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destinationType)
            {
                string stringValue = string.Empty;
                if (destinationType == typeof(string) && value is int)
                {
                    // A positive value missing from the cache triggers a refill, which covers a
                    // ConvertTo call made before the grid has asked for standard values; zero or
                    // negative values skip the refill.
                    if ((int)value > 0 && !list.ContainsValue((int)value))
                    {
                        if (context != null)
                        {
                            GetStandardValues(context);
                        }
                    }

                    // If no entry matches, for example for value 0, the result stays an empty
                    // string.
                    foreach (KeyValuePair<string, int> kvp in list)
                    {
                        if (kvp.Value == (int)value)
                        {
                            stringValue = kvp.Key;
                            break;
                        }
                    }
                }
                else
                {
                    // Other target types or non-int values go to the base Int32Converter, and its
                    // result is cast to string.
                    stringValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }

                return stringValue;
            }

            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                // Strings are accepted explicitly because ConvertFrom resolves them as labels from
                // the cache, not as numbers.
                return IsEnabled(context) && (sourceType == typeof(string) || base.CanConvertFrom(context, sourceType));
            }

            public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
            {
                object objValue = null;

                string stringValue = value as string;
                if (stringValue != null)
                {
                    // The label must be one from the last GetStandardValues call; any other
                    // string, such as a plain "2", makes the dictionary indexer throw
                    // KeyNotFoundException.
                    objValue = list[stringValue];
                }
                else
                {
                    objValue = base.ConvertFrom(context, culture, value);
                }

                return objValue;
            }

            private static bool IsEnabled(ITypeDescriptorContext context)
            {
                TimeScheduleCondition tSchedule = context.Instance as TimeScheduleCondition;

                if (tSchedule != null)
                {
                    return tSchedule.isAlarmEvent && tSchedule.AlarmEventType == AlarmEventType.AreaCondition;
                }

                return false;
            }

            /// <summary>
            /// Label-to-Order cache; it belongs to this converter instance and holds what the last
            /// GetStandardValues call found.
            /// </summary>
            private Dictionary<string, int> list = new Dictionary<string, int>();
        }

        /// <summary>
        /// Site-object converter for TriggerId that allows input and standard values only in alarm
        /// time-of-day mode, and only where the base converter also allows them.
        /// </summary>
        private class TriggerIdConverter : AlveVikOfSiteConverter
        {
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                return isEnabled(context) && base.CanConvertFrom(context, sourceType);
            }

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                return isEnabled(context) && base.GetStandardValuesSupported(context);
            }

            private static bool isEnabled(ITypeDescriptorContext context)
            {
                TimeScheduleCondition tSchedule = context.Instance as TimeScheduleCondition;

                if (tSchedule != null)
                {
                    return tSchedule.isAlarmEvent && tSchedule.AlarmEventType == AlarmEventType.TimeOfDay;
                }

                return false;
            }
        }

        /// <summary>
        /// Checked-list editor for Weekdays; returning UITypeEditorEditStyle.None outside alarm
        /// mode removes the drop-down, so weekdays cannot be edited there.
        /// </summary>
        private class WeekdaysEditor : CheckedListBoxEditor<DayOfWeek>
        {
            public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
            {
                if (isEnabled(context))
                {
                    return UITypeEditorEditStyle.DropDown;
                }
                else
                {
                    return UITypeEditorEditStyle.None;
                }
            }

            private static bool isEnabled(ITypeDescriptorContext context)
            {
                TimeScheduleCondition tSchedule = context.Instance as TimeScheduleCondition;

                if (tSchedule != null)
                {
                    return tSchedule.isAlarmEvent;
                }

                return false;
            }
        }

		/// <summary>
		/// Initializes TimeScheduleCondition
		/// </summary>
		public TimeScheduleCondition()
			: base()
		{
		}

		/// <summary>
		/// ObjectId
		/// </summary>
		[LocDisplayName("CommandManagement_TimeSchedule_ObjectId_DisplayName")]
		[LocDescription("CommandManagement_TimeSchedule_ObjectId_Description")]
		[LocCategory("MacroRule_Category_Subject", 4)]
		[SortedProperty(4)]
		[MainProperty(true)]
        [AlveVikType(OpenAlveVikType.TimeSchedule)]
		[TypeConverter(typeof(AlveVikOfSiteConverter))]
        [RefreshProperties(RefreshProperties.All)]
        [RtuConfigurationBlock("RA23", 1, 1)]
        [RtuConfigurationBlock("RC6", 1, 1)]
		public override long ObjectId
		{
			get { return base.ObjectId; }
			set
			{
				base.ObjectId = value;

                // A positive schedule id switches the rule to schedule mode by clearing the alarm
                // flag and resetting every alarm field. Setting 0, as the AlarmEvent setter does,
                // leaves the alarm fields alone, which also keeps the two setters from calling
                // each other in a loop.
                if (base.ObjectId > 0)
                {
                    isAlarmEvent = false;
                    weekdays.Clear();
                    // The field is written directly, so the AlarmEventType setter's own clearing
                    // logic does not run here.
                    alarmEventType = AlarmEventType.TimeOfDay;
                    AlarmTime = TimeSpan.Zero;
                    alarmEvents.Clear();
                    TriggerId = 0;
                }

			}
		}

        /// <summary>
        /// TimeScheduleId Specified
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public bool TimeScheduleIdSpecified
        {
            // It is false in alarm mode, because turning AlarmEvent on sets ObjectId to 0.
            get { return ObjectId != 0; }
        }

        /// <summary>
        /// Gets and sets to indicate if using Time Schedule is standard (false) or global (true).
        /// Value only relevant for Standard Time Schedule. 
        /// Default is false.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public bool GlobalTimeSchedule { get; set; }

		/// <summary>
		/// Sets AlveVik Type
		/// </summary>
		[LocDisplayName("MacroRule_Display_AlveVikType")]
		[LocDescription("MacroRule_Description_AlveVikType")]
		[LocCategory("AlveVik_Category_Identification")]
		public override OpenAlveVikType AlveVikType
		{
            // The type is fixed and the property has no setter.
            get { return OpenAlveVikType.TimeSchedule; }
		}

		/// <summary>
		/// Time Schedule StatusCondition
		/// </summary>
		[LocDisplayName("MacroRule_Display_ScheduleInterval_StatusTransition")]
		[LocDescription("MacroRule_Description_ScheduleInterval_StatusTransition")]
		[LocCategory("MacroRule_Category_Parameters", 7)]
		[SortedProperty(7)]
		[MainProperty(true)]
		[PropertyFeel("radiobutton")]
		[PropertyLook(typeof(PropertyRadioButtonLook))]
		[PropertyHeightMultiplier(2)]
		[SolroviaResourceEnum("{1}_IntervalEvent_{0}")]
		[TypeConverter(typeof(StatusTransitionEnumConverter))]
		public StatusConditionTransition StatusTransition
		{
			get;
			set;
		}

        /// <summary>
        /// Alarm Event
        /// </summary>
        [LocDisplayName("MacroRule_Display_AlarmEvent")]
        [LocDescription("MacroRule_Description_AlarmEvent")]
        [LocCategory("MacroRule_Category_AlarmEvent", 10)]
        [SortedProperty(10)]
        [RefreshProperties(RefreshProperties.All)]
        public bool AlarmEvent
        {
            get
            {
                return isAlarmEvent;
            }
            set
            {
                // Turning alarm mode on clears the schedule id. Because the new id is 0, the
                // ObjectId setter does not reset the alarm fields again.
                isAlarmEvent = value;

                if (isAlarmEvent)
                {
                    ObjectId = 0;
                }
                else
                {
                    // Turning alarm mode off restores the alarm defaults: no weekdays, the
                    // time-of-day type, zero time, no alarm events and no trigger.
                    weekdays.Clear();
                    alarmEventType = AlarmEventType.TimeOfDay;
                    AlarmTime = TimeSpan.Zero;
                    alarmEvents.Clear();
                    TriggerId = 0;
                }
            }
        }

        /// <summary>
        /// Alarm Event Type
        /// </summary>
        [LocDisplayName("MacroRule_Display_AlarmEventType")]
        [LocDescription("MacroRule_Description_AlarmEventType")]
        [LocCategory("MacroRule_Category_AlarmEvent", 12)]
        [SortedProperty(12)]
        [TypeConverter(typeof(AlarmEventEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public AlarmEventType AlarmEventType
        {
            get
            {
                return alarmEventType;
            }
            set
            {
                alarmEventType = value;
                // Each sub-mode clears the other's fields. Time-of-day drops the area condition
                // reference, and area-condition mode drops the alarm time and trigger; EventId is
                // kept in both cases.
                if (alarmEventType == AlarmEventType.TimeOfDay)
                {
                    AreaCondition = 0;
                }
                else
                {
                    AlarmTime = TimeSpan.Zero;
                    TriggerId = 0;
                }
            }
        }

        /// <summary>
        /// AlarmTime
        /// </summary>
        [LocDisplayName("MacroRule_Display_AlarmTime")]
        [LocDescription("MacroRule_Description_AlarmTime")]
        [LocCategory("MacroRule_Category_AlarmEvent", 13)]
        [SortedProperty(13)]
        [TypeConverter(typeof(AlarmTimeSpanConverter))]
        [XmlIgnore]
        public TimeSpan AlarmTime
        {
            // XmlIgnore keeps this out of XML; AlarmTimeDuration carries the value instead.
            get;
            set;
        }

        /// <summary>
        /// Sets alarmTime duration
        /// </summary>
        [Browsable(false)]
        public string AlarmTimeDuration
        {
            // Uses the XML duration format, so 7 hours 30 minutes is written as PT7H30M and read
            // back the same way; a malformed string makes XmlConvert.ToTimeSpan throw
            // FormatException.
            get { return System.Xml.XmlConvert.ToString(AlarmTime); }
            set { AlarmTime = System.Xml.XmlConvert.ToTimeSpan(value); }
        }

        /// <summary>
        /// Weekdays
        /// </summary>
        [LocDisplayName("MacroRule_Display_Weekdays")]
        [LocDescription("MacroRule_Description_Weekdays")]
        [LocCategory("MacroRule_Category_AlarmEvent", 11)]
        [SortedProperty(11)]
        [TypeConverter(typeof(AlarmEventEnumConverter))]
        [SolroviaResourceEnum("AccessSchedule_Display_{0}", EnumType=typeof(DayOfWeek))]
        [Editor(typeof(WeekdaysEditor), typeof(UITypeEditor)), ]
        public DayOfWeekCollection Weekdays
        {
            // The getter returns the field itself rather than a copy, so adding or removing days
            // through it changes this rule.
            get { return weekdays; }
            set { weekdays = value; }
        }

        /// <summary>
        /// AreaCondition
        /// </summary>
        [LocDisplayName("MacroRule_Display_AreaCondition")]
        [LocDescription("MacroRule_Description_AreaCondition")]
        [LocCategory("MacroRule_Category_AlarmEvent", 23)]
        [SortedProperty(23)]
        public int AreaCondition
        {
            // ValidateData treats this as a 1-based position in the macro's condition list. 0
            // means none, and switching to the time-of-day sub-mode resets it to 0.
            get;
            set;
        }

        /// <summary>
        /// EventId
        /// </summary>
        [LocDisplayName("MacroRule_Display_AlarmEventId")]
        [LocDescription("MacroRule_Description_AlarmEventId")]
        [LocCategory("Common_Category_Connection", 25)]
        [SortedProperty(25)]
        [TypeConverter(typeof(AlarmEventInt64Converter))]
        public override long EventId
        {
            get
            {
                // In alarm time-of-day mode, the first read that finds 0 stores a fresh id from
                // NextAlarmEventId, so any read, including one from the property grid, has this
                // side effect. In other modes 0 is returned unchanged.
                if (isAlarmEvent && alarmEventType == AlarmEventType.TimeOfDay && base.EventId == 0)
                    base.EventId = NextAlarmEventId();
                return base.EventId;
            }
            set
            {
                base.EventId = value;
            }
        }

        /// <summary>
		/// Triggered by Event
		/// </summary>
		[LocDisplayName("MacroRule_Display_AlarmTriggerId")]
		[LocDescription("MacroRule_Description_AlarmTriggerId")]
		[LocCategory("Common_Category_Connection", 27)]
		[SortedProperty(27)]
		[TypeConverter(typeof(TriggerIdConverter))]
		public override long TriggerId
		{
			// Passes straight through to the base; the override carries the TriggerIdConverter
			// attribute.
			get { return base.TriggerId; }
			set { base.TriggerId = value; }
		}
        							
		/// <summary>
		/// Gets the macro rule markup.
		/// </summary>
		/// <param name="startMarkup">The start markup.</param>
		/// <param name="endMarkup">The end markup.</param>
		/// <returns>localized Macro Rule markup for "On Time Schedule TS1 ON".</returns>
		public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
			string result;

			// Three texts are possible: an alarm at a time of day, an alarm from an area
			// condition, or a schedule status transition.
			if (isAlarmEvent)
			{
				if (alarmEventType == AlarmEventType.TimeOfDay)
				{
                    string resourceString = "MacroRule_Text_TimeScheduleCondition_CustomTime";
                    string weekdaysDescription = GetPropertyString("Weekdays");
                    string alarmTime = GetPropertyString("AlarmTime");

                    result = GetResourceStringWithMarkupParameters(resourceString, startMarkup, endMarkup, weekdaysDescription, alarmTime);

                    string resourceString2;
                    // With a trigger set, the trigger variant of the event text is appended; both
                    // variants receive the event id and the trigger id as parameters.
                    if (TriggerIdSpecified)
                    {
						resourceString2 = "MacroRule_Text_Condition_AlarmEventTrigger";
                    }
                    else
                    {
                        resourceString2 = "MacroRule_Text_Condition_AlarmEvent";
                    }

                    string eventId = GetPropertyString("EventId");
                    string triggerId = GetPropertyString("TriggerId");

                    result += " " + GetResourceStringWithMarkupParameters(resourceString2, startMarkup, endMarkup, eventId, triggerId);
				} 
                else 
                {
                    // The area-condition text gets the weekdays and the area condition number,
                    // with no event or trigger part appended.
                    string resourceString = "MacroRule_Text_TimeScheduleCondition_CustomAreaCondition";
                    string weekdaysDescription = GetPropertyString("Weekdays");
                    string areaCondition = GetPropertyString("AreaCondition");

                    result = GetResourceStringWithMarkupParameters(resourceString, startMarkup, endMarkup, weekdaysDescription, areaCondition);
				}
			}
			else
			{
				// In schedule mode, the schedule id and status transition are inserted into the
				// plain condition text.
				string id = GetPropertyString("ObjectId");
				string state = GetPropertyString("StatusTransition");		
				string resourceString = "MacroRule_Text_TimeScheduleCondition";

				result = GetResourceStringWithMarkupParameters(resourceString, startMarkup, endMarkup, id, state);
			}     

			return result;
        }

        /// <summary>
        /// Validates the data.
        /// </summary>
        /// <param name="rules">The rules.</param>
        public override bool ValidateData(MacroRuleCollection rules)
		{
			// Checks do not stop at the first failure: each failing check appends its own line to
			// Macro.ErrorMessage and clears isValid.
			bool isValid = true;

            // These three strings fill every error message produced for this rule.
            string ruleType = GetPropertyString("RuleType");
            string order = GetPropertyString("Order");
            string objectType = GetPropertyString("AlveVikType");

			if (isAlarmEvent)
			{
                // At least one weekday is required in both alarm sub-modes.
                if (weekdays.Count == 0)
                {
                    Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_OneWeekdayRequired", ruleType, order, objectType) + Environment.NewLine;
                    isValid = false;
                }

				if (alarmEventType == AlarmEventType.TimeOfDay)
				{
					// A zero AlarmTime counts as unset, so midnight is rejected as an alarm time.
					if (AlarmTime.Equals(TimeSpan.Zero))
					{
						Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_TimeRequired", ruleType, order, objectType) + Environment.NewLine;
						isValid = false;
					}

					// The EventId getter assigns an id when it is 0 in this sub-mode, so this
					// branch is taken only if NextAlarmEventId yields 0; any other id is then
					// checked for clashes with other rules.
					if (EventId == 0)
					{
						Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_AlarmEventIdRequired", ruleType, order, objectType) + Environment.NewLine;
						isValid = false;
					}
                    else if (!checkEventId(ruleType, order, objectType))
                    {
                        isValid = false;
                    }

                    // A trigger is required unless AllowEventOnly reports that the event alone is
                    // enough for this rule collection.
                    if (!AllowEventOnly(rules))
                    {
                        if (TriggerId == 0)
                        {
                            Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_TriggerIdRequired", ruleType, order, objectType) + Environment.NewLine;
                            isValid = false;
                        }
                    }
				}
				else
				{
                    // AreaCondition is a 1-based index into the macro's conditions, so 2 selects
                    // rules.Conditions[1]. The range test comes first, so an out-of-range value
                    // yields null instead of an index exception.
                    AreaCondition area = AreaCondition > 0 && AreaCondition <= rules.Conditions.Count ? rules.Conditions[AreaCondition - 1] as AreaCondition : null;
                    // One message covers both an out-of-range number and a position that holds
                    // some other condition type.
                    if (AreaCondition < 1 || AreaCondition > rules.Conditions.Count || area == null)
                    {
                        Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_AreaConditionRequired", ruleType, order, objectType) + Environment.NewLine;
                        isValid = false;
                    }

                    // A referenced area condition flagged AreaConditionOnly is rejected with a
                    // separate message.
                    if (area != null && area.AreaConditionOnly)
                    {
                        Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_AreaConditionIncorrect", ruleType, order, objectType) + Environment.NewLine;
                        isValid = false;
                    }
				}
			}
			else
			{
				// Schedule mode needs only a schedule id; StatusTransition is not checked.
				if (ObjectId == 0)
				{
					Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_ObjectIdRequired", ruleType, order, objectType) + Environment.NewLine;
					isValid = false;
				}

			}

			return isValid;
        }

        /// <summary>
        /// Returns false and appends a message naming the entry from AlarmEventIdsUsed when this
        /// rule's EventId is already in that map; otherwise it returns true and adds no message.
        /// </summary>
        private bool checkEventId(string ruleType, string order, string objectType)
        {
			bool isValid = true;

            Dictionary<long, string> eventsUsed = AlarmEventIdsUsed();
            if (eventsUsed.ContainsKey(EventId))
            {
                Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_EventIdUsed", ruleType, order, objectType, eventsUsed[EventId]) + Environment.NewLine;
				isValid = false;
            }
			
			return isValid;
        }

        /// <summary>
        /// Cleared together with the other alarm settings by the ObjectId and AlarmEvent setters.
        /// </summary>
        private Int64Collection alarmEvents = new Int64Collection();
        private DayOfWeekCollection weekdays = new DayOfWeekCollection();
        private AlarmEventType alarmEventType;
        /// <summary>
        /// The mode flag: false means schedule mode (ObjectId) and true means alarm mode. It starts
        /// as false.
        /// </summary>
        private bool isAlarmEvent;
	}
}
