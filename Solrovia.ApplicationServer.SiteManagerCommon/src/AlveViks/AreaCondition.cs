/*
 * An area-based macro condition rule that is edited in a property grid and works in one of two
 * modes chosen by AreaConditionOnly: area-condition-only mode or alarm mode. Each mode has its own
 * allowed event and mode sets; the Events and Modes getters prune stored selections to the current
 * set, and a nested enum converter hands the same set to the editor. In alarm mode the rule also
 * carries alarm event ids and a trigger id, and nested converters disable those editors when
 * AreaConditionOnly is true. GetRuleMarkup builds display text from resource strings. ValidateData
 * appends every error it finds to Macro.ErrorMessage, dispatching to checkFailToSet,
 * checkAreaConditionOnly, or the alarm group count and checkEventId.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using Solrovia.Attributes;
using VisualHint.SmartPropertyGrid;

#endregion

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class AreaCondition : MacroEventConditionRule
    {
        #region Fields

        /// <summary>
        /// Backing field for AreaConditionOnly; the TriggerId getter reads it directly, other
        /// members go through the property.
        /// </summary>
        private bool areaConditionOnly;

        #endregion

        #region Constructors

        /// <summary>
        /// The collections need no setup here because their field initializers create them empty.
        /// </summary>
        public AreaCondition()
            : base()
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets/Sets the Areas
        /// </summary>
        [LocDisplayName("MacroRule_Display_Areas")]
        [LocDescription("MacroRule_Description_Areas")]
        [LocCategory("MacroRule_Category_Subject", 3)]
        [SortedProperty(3)]
        [MainProperty(true)]
        [AlveVikType(OpenAlveVikType.AreaItem)]
        [TypeConverter(typeof(AlveVikOfSiteConverter))]
        [Editor(typeof(CheckedListBoxEditor<long>), typeof(UITypeEditor))]
        public Int64Collection Areas
        {
            // Returns the live collection with no pruning, unlike Events and Modes.
            get { return areas; }
            set { areas = value; }
        }
        private Int64Collection areas = new Int64Collection();

        /// <summary>
        /// Gets the AlveVikType
        /// </summary>
        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override OpenAlveVikType AlveVikType
        {
            // Fixed to AreaItem, the same type the Areas property declares for its picker.
            get { return OpenAlveVikType.AreaItem; }
        }

        /// <summary>
        /// Events allowed when AreaConditionOnly is true. FailToSet appears only in this list, and
        /// selecting it sends ValidateData down the checkFailToSet path.
        /// </summary>
        private static object[] MacroAreaEvents = new object[] 
		{
			AreaEvent.FailToSet, 
			AreaEvent.AnyAlarms, 
			AreaEvent.Trouble, 
			AreaEvent.Ambush, 
			AreaEvent.EntryDelay, 
			AreaEvent.ExitDelay, 
			AreaEvent.Warning, 
			AreaEvent.Lockout, 
			AreaEvent.AntiFalse,
			AreaEvent.PrimaryEntryDelay
		};

        /// <summary>
        /// Events allowed in alarm mode. ExitWarning, DeviceTampers, SystemReset and
        /// CommunicationsFail appear only here, and ValidateData sorts them into alarm groups.
        /// </summary>
        private static object[] AlarmAreaEvents = new object[] 
		{
			AreaEvent.EntryDelay, 
			AreaEvent.ExitDelay,  
			AreaEvent.AntiFalse, 
			AreaEvent.ExitWarning,
			AreaEvent.Lockout,
			AreaEvent.Ambush,
			AreaEvent.DeviceTampers,
			AreaEvent.SystemReset,
			AreaEvent.CommunicationsFail
		};

        /// <summary>
        /// Gets/Sets the Event
        /// </summary>
        [LocDisplayName("MacroRule_Display_Event")]
        [LocDescription("MacroRule_Description_Event")]
        [LocCategory("MacroRule_Category_Parameters", 9)]
        [SortedProperty(9)]
        [MainProperty(true)]
        [SolroviaResourceEnum(EnumType = typeof(AreaEvent))]
        [TypeConverter(typeof(AreaConditionDependentEnumConverter))]
        [Editor(typeof(CheckedListBoxEditor<AreaEvent>), typeof(UITypeEditor))]
        [RefreshProperties(RefreshProperties.All)]
        public AreaEventCollection Events
        {
            get
            {
                // Pruning happens in place on every read, so switching AreaConditionOnly drops
                // selections the new mode does not allow. For example, with FailToSet selected,
                // turning AreaConditionOnly off and reading Events removes FailToSet for good.
                // GetRuleMarkup and ValidateData read the field, so they see the pruned list only
                // if this getter ran after the switch.
                removeInvalidValues(events, AreaConditionOnly ? MacroAreaEvents : AlarmAreaEvents);
                return events;
            }
            // Assigns without pruning; filtering is deferred to the next read.
            set { events = value; }
        }
        private AreaEventCollection events = new AreaEventCollection();

        /// <summary>
        /// Modes allowed when AreaConditionOnly is true. Guard, Auxiliary1, Auxiliary2 and LateWork
        /// appear only in this list.
        /// </summary>
        private static object[] MacroAreaModes = new object[] 
		{
			AreaMode.NightMode, 
			AreaMode.DayMode, 
			AreaMode.RestrictedMode,
			AreaMode.EngineeringMode, 
			AreaMode.TestMode,
			AreaMode.CleanerMode,
			AreaMode.AtmMode,
			AreaMode.Guard,   
			AreaMode.Auxiliary1,
			AreaMode.Auxiliary2,
			AreaMode.LateWork			
		};

        /// <summary>
        /// Modes allowed in alarm mode. OtherModes appears only here, and ValidateData counts it in
        /// the set-mode alarm group.
        /// </summary>
        private static object[] AlarmAreaModes = new object[] 
		{
			AreaMode.NightMode, 
			AreaMode.RestrictedMode, 
			AreaMode.DayMode,
            AreaMode.AtmMode,
            AreaMode.CleanerMode,
            AreaMode.OtherModes,
			AreaMode.EngineeringMode, 
			AreaMode.TestMode
		};

        /// <summary>
        /// Gets/Sets the Mode
        /// </summary>
        [LocDisplayName("MacroRule_Display_Mode")]
        [LocDescription("MacroRule_Description_Mode")]
        [LocCategory("MacroRule_Category_Parameters", 8)]
        [SortedProperty(8)]
        [MainProperty(true)]
        [SolroviaResourceEnum(EnumType = typeof(AreaMode))]
        [TypeConverter(typeof(AreaConditionDependentEnumConverter))]
        [Editor(typeof(CheckedListBoxEditor<AreaMode>), typeof(UITypeEditor))]
        public AreaModeCollection Modes
        {
            get
            {
                // Same in-place pruning as Events, driven by the same AreaConditionOnly flag.
                removeInvalidValues(modes, AreaConditionOnly ? MacroAreaModes : AlarmAreaModes);
                return modes;
            }
            set { modes = value; }
        }
        private AreaModeCollection modes = new AreaModeCollection();

        /// <summary>
        /// Gets/Sets the StatusTransition
        /// </summary>
        [LocDisplayName("MacroRule_Display_Mode_StatusTransition")]
        [LocDescription("MacroRule_Description_StatusTransition")]
        [LocCategory("MacroRule_Category_Parameters", 7)]
        [SortedProperty(7)]
        [MainProperty(true)]
        [PropertyLook(typeof(PropertyRadioButtonLook))]
        [PropertyFeel("radiobutton")]
        [SolroviaResourceEnum("{1}_Transition_{0}")]
        [PropertyHeightMultiplier(2)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        public StatusConditionTransition StatusTransition { get; set; }

        /// <summary>
        /// Gets/Sets a collection of the Alarm EventIds
        /// </summary>
        [LocDisplayName("MacroRule_Display_AlarmEventId")]
        [LocDescription("MacroRule_Description_AlarmEventId")]
        [LocCategory("Common_Category_Connection", 25)]
        [SortedProperty(25)]
        [TypeConverter(typeof(AlarmEventsDependentConverter))]
        [Editor(typeof(UITypeEditor), typeof(UITypeEditor))]
        public Int64Collection AlarmEvents
        {
            get
            {
                // In alarm mode an empty list is seeded with one id from NextAlarmEventId. For
                // example, if that returns 42, the first read yields [42]. A non-empty list is
                // left as it is, and only one id is ever seeded, even when ValidateData needs up
                // to three.
                if (alarmEvents.Count == 0 && !AreaConditionOnly)
                {
                    long eventId = NextAlarmEventId();

                    // A returned 0 is not added, so the list can stay empty.
                    if (eventId != 0 && !alarmEvents.Contains(eventId))
                        alarmEvents.Add(eventId);
                }
                else if (AreaConditionOnly)
                {
                    // In area-condition-only mode, every read empties the stored list, so earlier
                    // ids are discarded, not just hidden.
                    alarmEvents.Clear();
                }

                return alarmEvents;
            }
            set { alarmEvents = value; }
        }
        private Int64Collection alarmEvents = new Int64Collection();

        /// <summary>
        /// Makes the AlarmEvents editor inert in area-condition-only mode by reporting no standard
        /// values and refusing text conversion. Exceptions are shown through the instance's
        /// DisplayProvider, and the default of true is returned.
        /// </summary>
        private class AlarmEventsDependentConverter : CommaDelimitedCollectionConverter<long, Int64Collection>
        {
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                // Stays true when the grid instance is not an AreaCondition, for example when
                // several objects are selected.
                bool standardValuesSupported = true;
                try
                {
                    AreaCondition ac = context.Instance as AreaCondition;
                    if (ac != null)
                    {
                        if (ac.AreaConditionOnly)
                            standardValuesSupported = false;
                    }
                }
                catch (Exception ex)
                {
                    ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
                }
                return standardValuesSupported;
            }

            /// <summary>
            /// Ignores sourceType: text entry is accepted exactly when standard values are
            /// supported.
            /// </summary>
            public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType)
            {
                return this.GetStandardValuesSupported(context);
            }
        }

        /// <summary>
        /// Gets/Sets a whether or not this is a trigger
        /// </summary>
        [LocDisplayName("MacroRule_Display_TriggerSpecified")]
        [LocDescription("MacroRule_Description_TriggerSpecified")]
        [ReadOnly(false)]
        [XmlIgnore]
        [LocCategory("Common_Category_Connection", 26)]
        [SortedProperty(26)]
        [TypeConverter(typeof(TriggerIdSpecifiedDependentConverter))]
        public override bool TriggerIdSpecified
        {
            // Overridden only to attach the grid and XmlIgnore attributes; storage stays in the
            // base class.
            get { return base.TriggerIdSpecified; }
            set { base.TriggerIdSpecified = value; }
        }

        /// <summary>
        /// Same mode-dependent pattern for TriggerIdSpecified. It also greys out the grid checkbox.
        /// </summary>
        private class TriggerIdSpecifiedDependentConverter : NoTextBooleanConverter
        {
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                bool standardValuesSupported = true;
                try
                {
                    AreaCondition ac = context.Instance as AreaCondition;
                    if (ac != null)
                    {
                        if (ac.AreaConditionOnly)
                            standardValuesSupported = false;
                    }

                    // Passes the negated flag, so the checkbox is disabled exactly when
                    // AreaConditionOnly is true for an AreaCondition instance.
                    TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !standardValuesSupported);
                }
                catch (Exception ex)
                {
                    ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
                }
                return standardValuesSupported;
            }

            public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType)
            {
                return this.GetStandardValuesSupported(context);
            }
        }

        /// <summary>
        /// Gets/Sets the AlarmTriggerId
        /// </summary>
        [LocDisplayName("MacroRule_Display_TriggerId")]
        [LocDescription("MacroRule_Description_AlarmTriggerId")]
        [LocCategory("Common_Category_Connection", 27)]
        [SortedProperty(27)]
        [TypeConverter(typeof(TriggerIdDependentConverter))]
        public override long TriggerId
        {
            get
            {
                // Writes 0 back into the base value on every read in area-condition-only mode. A
                // previously chosen trigger is therefore lost, not restored when the mode is
                // switched back.
                if (areaConditionOnly)
                    base.TriggerId = 0;

                return base.TriggerId;
            }
            set
            {
                base.TriggerId = value;
            }
        }

        /// <summary>
        /// Same mode-dependent pattern for TriggerId, built on the site object picker converter.
        /// </summary>
        private class TriggerIdDependentConverter : AlveVikOfSiteConverter
        {
            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                bool standardValuesSupported = true;
                try
                {
                    AreaCondition ac = context.Instance as AreaCondition;
                    if (ac != null)
                    {
                        if (ac.AreaConditionOnly)
                            standardValuesSupported = false;
                    }
                }
                catch (Exception ex)
                {
                    ((IPropertyObject)(context.Instance)).DisplayProvider.DisplayError(ex);
                }
                return standardValuesSupported;
            }

            public override bool CanConvertFrom(System.ComponentModel.ITypeDescriptorContext context, System.Type sourceType)
            {
                return this.GetStandardValuesSupported(context);
            }
        }

        /// <summary>
        /// Gets/Sets whether or not this rule is an Area Condition only
        /// </summary>
        [LocDisplayName("MacroRule_Display_AreaConditionOnly")]
        [LocDescription("MacroRule_Description_AreaConditionOnly")]
        [LocCategory("Common_Category_Connection", 28)]
        [SortedProperty(28)]
        [RefreshProperties(RefreshProperties.All)]
        public bool AreaConditionOnly
        {
            // RefreshProperties.All on this property makes the grid re-read the other properties
            // after a change, which runs the pruning getters.
            get { return areaConditionOnly; }
            // The setter only stores the flag; Events, Modes, AlarmEvents and TriggerId adjust
            // themselves lazily on their next read.
            set { areaConditionOnly = value; }
        }

        /// <summary>
        /// Hidden from the grid and from XML serialization; this subclass exposes AlarmEvents and
        /// TriggerId instead.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public override long EventId
        {
            get { return base.EventId; }
            set { base.EventId = value; }
        }

        /// <summary>
        /// Hidden like EventId; the base value is passed through unchanged.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public override long ObjectId
        {
            get { return base.ObjectId; }
            set { base.ObjectId = value; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Get the rule in markup text format.
        /// </summary>
        /// <param name="startMarkup">The start markup.</param>
        /// <param name="endMarkup">The end markup.</param>
        /// <returns>A string representing the Macro's action.</returns>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            string mainMarkupResourceName;
            // The main text takes three parameters in this order: areas, transition and
            // conditions. Conditions joins modes and events with ", ". For example, a Night mode
            // plus an Entry delay gives "Night mode, Entry delay".
            mainMarkupResourceName = "MacroRule_Text_AreaCondition";

            // areas
            string areas = GetPropertyString("Areas");

            // evaluate modes
            string conditionsPart = string.Empty;
            
            // Reads the fields directly, so no pruning runs while the markup is built.
            if (modes.Count > 0)
            {
                conditionsPart = GetPropertyString("Modes");
            }

            // evaluate events
            if (events.Count > 0)
            {
                if (modes.Count > 0)
                    conditionsPart += ", ";

                conditionsPart += GetPropertyString("Events");
            }

            // The resource key is built from the enum member name, so every
            // StatusConditionTransition value needs a matching resource entry.
            string statusTransitionResourceName = "StatusConditionTransition_Condition_" + StatusTransition.ToString();
            string statusTransition = ResourceManager.GetString(statusTransitionResourceName);

            string text = MacroRule.GetResourceStringWithMarkupParameters(mainMarkupResourceName, startMarkup, endMarkup, areas, statusTransition, conditionsPart);

            // Only alarm-mode rules get a second sentence, appended after a space, that names the
            // alarm event ids and the trigger.
            if (!AreaConditionOnly)
            {
                // for triggers
                string triggerMarkupResourceName;
                // Chooses between two resource texts. TriggerId is still formatted and passed in
                // both cases.
                if (TriggerIdSpecified)
                {
                    triggerMarkupResourceName = "MacroRule_Text_Condition_AlarmEventTrigger";
                }
                else
                {
                    triggerMarkupResourceName = "MacroRule_Text_Condition_AlarmEvent";
                }

                string alarmEvents = GetPropertyString("AlarmEvents");
                string triggerId = GetPropertyString("TriggerId");

                text += " " + MacroRule.GetResourceStringWithMarkupParameters(triggerMarkupResourceName, startMarkup, endMarkup, alarmEvents, triggerId);
            }

            return text;
        }

        /// <summary>
        /// Determines whether the data is valid.
        /// </summary>
        /// <param name="rules">The rules.</param>
        /// <returns>true if the data is valid; otherwise false.</returns>
        public override bool ValidateData(MacroRuleCollection rules)
        {
            // Validation does not stop at the first failure: every check runs, and each failing
            // one adds its own line to Macro.ErrorMessage.
            bool valid = true;

            // get rule type for resource string
            string ruleType = GetPropertyString("RuleType");
            string order = GetPropertyString("Order");
            string objectType = GetPropertyString("AlveVikType");

            // validate fields
            if (areas.Count == 0)
            {
                // Each message is formatted with the rule type, order and object type, then ended
                // with a newline.
                Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_OneAreaRequired", ruleType, order, objectType) + Environment.NewLine;
                valid = false;
            }

            // if we don't have an event or a mode we can't do anything - reject this LogicItem
            if (events.Count == 0 && modes.Count == 0)
            {
                Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_OneEventOrConditionRequired", ruleType, order, objectType) + Environment.NewLine;
                valid = false;
            }

            // In area-condition-only mode, a FailToSet rule has its own rules; every other rule
            // gets the single event or mode rules.
            if(AreaConditionOnly)
            {
                if (events.Contains(AreaEvent.FailToSet))
                {
                    checkFailToSet(ruleType, order, ref valid);
                }
                else
                {
                    checkAreaConditionOnly(ruleType, order, ref valid);
                }
            }
            else
            {
                // Counts the alarm groups the selection touches. Group one is the alarm sequence
                // events, group two is the fault events plus Engineering and Test modes, and group
                // three is the set modes. For example, EntryDelay with NightMode and TestMode
                // touches all three groups and needs three ids; EntryDelay with Lockout needs one.
                int alarmEventCount = 0;

                if (events.Contains(AreaEvent.Ambush) ||
                    events.Contains(AreaEvent.AntiFalse) ||
                    events.Contains(AreaEvent.EntryDelay) ||
                    events.Contains(AreaEvent.ExitDelay) ||
                    events.Contains(AreaEvent.ExitWarning) ||
                    events.Contains(AreaEvent.Lockout))
                {
                    alarmEventCount++;
                }

                if (events.Contains(AreaEvent.CommunicationsFail) ||
                    events.Contains(AreaEvent.DeviceTampers) ||
                    events.Contains(AreaEvent.SystemReset) ||
                    modes.Contains(AreaMode.EngineeringMode) ||
                    modes.Contains(AreaMode.TestMode))
                {
                    alarmEventCount++;
                }

                if (modes.Contains(AreaMode.AtmMode) ||
                    modes.Contains(AreaMode.CleanerMode) ||
                    modes.Contains(AreaMode.DayMode) ||
                    modes.Contains(AreaMode.NightMode) ||
                    modes.Contains(AreaMode.OtherModes) ||
                    modes.Contains(AreaMode.RestrictedMode))
                {
                    alarmEventCount++;
                }

                // need an AlarmEventId for each event group
                if (AlarmEvents == null || AlarmEvents.Count != alarmEventCount)
                {
                    Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_AlarmEventsRequired", ruleType, order, objectType, alarmEventCount.ToString(CultureInfo.InvariantCulture)) + Environment.NewLine;
                    valid = false;
                }
                else
                {
                    // Ids are checked for value and reuse only once the count is right.
                    if (!checkEventId(ruleType, order, objectType))
                        valid = false;
                }

                // When the rule collection does not allow an event-only condition, a non-zero
                // trigger is required.
                if (!MacroEventConditionRule.AllowEventOnly(rules))
                {
                    if (TriggerId == 0)
                    {
                        Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_TriggerIdRequired", ruleType, order, objectType) + Environment.NewLine;
                        valid = false;
                    }
                }
            }

            return valid;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Every alarm event id must be positive and absent from AlarmEventIdsUsed. A reused id's
        /// message includes the dictionary's string for that id. All ids are checked, so several
        /// messages can be added in one call.
        /// </summary>
        private bool checkEventId(string ruleType, string order, string objectType)
        {
            bool valid = true;
            Dictionary<long, string> usedEventIds = AlarmEventIdsUsed();

            foreach (long c in AlarmEvents)
            {
                if (c <= 0)
                {
                    Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_EventIdNotSet", ruleType, order, objectType) + Environment.NewLine;
                    valid = false;
                }
                else
                {
                    if (usedEventIds.ContainsKey(c))
                    {
                        Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_EventIdUsed", ruleType, order, objectType, usedEventIds[c]) + Environment.NewLine;
                        valid = false;
                    }
                }
            }

            return valid;
        }

        /// <summary>
        /// Walks backwards so that RemoveAt does not shift items still to be visited. For example,
        /// [A, B, C] with B disallowed keeps C at i=2, removes B at i=1 and keeps A at i=0. Allowed
        /// values are boxed enums compared by value through Enumerable.Contains.
        /// </summary>
        private static void removeInvalidValues<T>(Collection<T> collection, object[] allowedValues)
        {
            // remove invalid values due to areaConditionOnly
            for (int i = collection.Count - 1; i >= 0; i--)
            {
                if (!allowedValues.Contains(collection[i]))
                    collection.RemoveAt(i);
            }
        }

        /// <summary>
        /// A FailToSet rule must stand alone: at most one area, no modes, no other events, no alarm
        /// event ids and no trigger. Having no area at all is already reported by ValidateData.
        /// </summary>
        private void checkFailToSet(string ruleType, string order, ref bool isValid)
        {
            if (events.Contains(AreaEvent.FailToSet))
            {
                // validation for alarm activation
                if (areas.Count > 1)
                {
                    Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_AlarmMacroSingleArea", ruleType, order) + Environment.NewLine;
                    isValid = false;
                }

                if (modes.Count > 0)
                {
                    Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_AlarmMacroNoModesAllowed", ruleType, order) + Environment.NewLine;
                    isValid = false;
                }

                // Any event other than FailToSet fails this check, whatever its kind.
                if (events.Any(e => e != AreaEvent.FailToSet))
                {
                    Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_AlarmMacroNoOtherEventsAllowed", ruleType, order) + Environment.NewLine;
                    isValid = false;
                }

                if (AlarmEvents.Count > 0)
                {
                    Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_AlarmMacroNoEventsIdAllowed", ruleType, order) + Environment.NewLine;
                    isValid = false;
                }

                if (TriggerId > 0)
                {
                    Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_AlarmMacroNoTriggerAllowed", ruleType, order) + Environment.NewLine;
                    isValid = false;
                }
            }
        }

        /// <summary>
        /// Several areas are accepted only when their count equals the number of area rows the
        /// controller reports for the site. For example, 3 of 5 areas fails and 5 of 5 passes. Only
        /// counts are compared, not which areas were chosen, and the check is skipped when there is
        /// no object or controller.
        /// </summary>
        private void checkAreaConditionOnly(string ruleType, string order, ref bool isValid)
        {
            AlveVik themyself = GetAlveVik();

            if (areas.Count > 1 && themyself != null && themyself.Controller != null)
            {
                object[] queryParameters = new object[] { OpenAlveVikType.AreaItem, themyself.SiteId };

                // The query and its result travel as BinaryFormatter byte arrays; the query holds
                // the object type and the site id.
                byte[] data = themyself.Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(queryParameters));

                DataTable dataTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(data);

                int totalAreaCount = dataTable.Rows.Count;

                // get areas count
                if (areas.Count != totalAreaCount)
                {
                    Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_AlarmMacroSingleOrAllAreas", ruleType, order) + Environment.NewLine;
                    isValid = false;
                }
            }

            // One rule can trip several of these checks. Two events add both the single-event and
            // the no-event-and-mode messages, while one event plus one mode adds only the last.
            if (events.Count > 1)
            {
                Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_AlarmMacroSingleEventOnly", ruleType, order) + Environment.NewLine;
                isValid = false;
            }

            if (modes.Count > 1)
            {
                Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_AlarmMacroSingleModeOnly", ruleType, order) + Environment.NewLine;
                isValid = false;
            }

            if (events.Count + modes.Count > 1)
            {
                Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_AlarmMacroNoEventAndModeAllowed", ruleType, order) + Environment.NewLine;
                isValid = false;
            }
        }

        /// <summary>
        /// Keeps the editor's choices in step with the pruning lists. IsEnabled writes the current
        /// mode's list into AllowedValues on the property's SolroviaResourceEnumAttribute, picking
        /// modes or events by its EnumType, and always returns true.
        /// </summary>
        private class AreaConditionDependentEnumConverter : SolroviaResourceEnumConverter
        {
            /// <summary>
            /// Receives the enum type the grid passes for the converted property.
            /// </summary>
            public AreaConditionDependentEnumConverter(Type type)
                : base(type)
            {
            }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                AreaCondition areaCondition = context.Instance as AreaCondition;
                if (areaCondition != null)
                {
                    SolroviaResourceEnumAttribute attrib = null;
                    // Without a property descriptor or the attribute, nothing is changed and the
                    // editor keeps its earlier AllowedValues.
                    if (context.PropertyDescriptor != null)
                    {
                        attrib = context.PropertyDescriptor.Attributes[typeof(SolroviaResourceEnumAttribute)] as SolroviaResourceEnumAttribute;
                        if (attrib != null)
                        {
                            if (attrib.EnumType == typeof(AreaMode))
                            {
                                if (areaCondition.AreaConditionOnly)
                                    attrib.AllowedValues = MacroAreaModes;
                                else
                                    attrib.AllowedValues = AlarmAreaModes;
                            }
                            else if (attrib.EnumType == typeof(AreaEvent))
                            {
                                if (areaCondition.AreaConditionOnly)
                                    attrib.AllowedValues = MacroAreaEvents;
                                else
                                    attrib.AllowedValues = AlarmAreaEvents;
                            }
                        }
                    }
                }
                return true;
            }
        }

        #endregion
    }
}
