/*
 * Describes a macro action that targets one elevator and one of its floors, edited in a property
 * grid and stored through XML serialization. Property setters keep dependent values consistent:
 * choosing a different elevator clears the floor, and an indefinite duration clears the state
 * time. The nested converters read the current instance from the grid context. The floor drop-down
 * is loaded from the chosen elevator's comma-separated levels, and the duration fields are enabled
 * only when the transition and duration type call for them. GetRuleMarkup renders the selections
 * as text, and ValidateData appends one error per missing elevator or floor to the owning macro.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
using Solrovia.Core;
using Solrovia.Messaging;
using System.ComponentModel;
using Solrovia.ResourceManagement;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// The ElevatorAction class is used specifically for macros with the ActionType attribute set to Elevator.
    /// </summary>
    [Serializable()]
    public class ElevatorAction : MacroActionRule
    {

        #region Object Id
        /// <summary>
        /// Gets or sets the AlveVik ID of the associated AlveVik.
        /// </summary>
        [LocDisplayName("CommandManagement_Elevator_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Elevator_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject", 2)]
        [SortedProperty(4)]
        [MainProperty(true)]
        [AlveVikType(OpenAlveVikType.Elevator)]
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
                // The floor belongs to the previously chosen elevator, so it is reset to 0 (no
                // floor) only when an already-set positive id is replaced by a different one. The
                // first assignment from 0, and reassigning the same id, keep AccessFloor, so a
                // floor stored before the id is not lost.
                if (base.ObjectId > 0 && base.ObjectId != value)
                    this.AccessFloor = 0;
                base.ObjectId = value;
            }
        }

        #endregion

        #region AlveVikType
        /// <summary>
        /// Gets or sets the AlveVik type. Read-only property.
        /// </summary>
        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override OpenAlveVikType AlveVikType
        {
            get
            {
                // There is no setter, so this rule's object type cannot be changed.
                return OpenAlveVikType.Elevator;
            }
        }

        #endregion

        #region AccessFloor
        /// <summary>
        /// Gets or sets the floor selected from the levels of the associated elevator.
        /// </summary>
        /// <value>An integer. Default value 0.</value>
        [LocDisplayName("MacroRule_Display_AccessFloor")]
        [LocDescription("MacroRule_Description_AccessFloor")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(FloorConverter))]
        public int AccessFloor { get; set; }

        #endregion

        #region FeedbackStateTransition
        /// <summary>
        /// Gets or sets whether the feedback state should be activated or deactivated to trigger the macro state.
        /// </summary>
        [LocDisplayName("MacroRule_Display_Mode_StatusTransition")]
        [LocDescription("MacroRule_Description_Mode_StatusTransition")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(6)]
        [MainProperty(true)]
        [PropertyFeel("radiobutton")]
        [PropertyLook(typeof(PropertyRadioButtonLook))]
        [PropertyHeightMultiplier(2)]
        [SolroviaResourceEnum("{1}_Mode_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public StatusConditionTransition StatusTransition
        {
            // Only Enter gives the duration settings a meaning: StateDurationTypeEnumConverter
            // enables the duration type only for Enter, and GetRuleMarkup prints the duration only
            // in that case.
            get;
            set;
        }
        #endregion

        #region StateDuration
        /// <summary>
        /// This backing field exists so that the setter can clear stateTime whenever the type
        /// becomes Indefinite.
        /// </summary>
        private DurationType stateDurationType;

        /// <summary>
        /// Gets or sets whether the state should be active indefinitely or last for a specified amount of time.
        /// </summary>
        [LocDisplayName("MacroRule_Display_ActivationDurationType")]
        [LocDescription("MacroRule_Description_ActivationDurationType")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [SortedProperty(7)]
        [MainProperty(true)]
        [SolroviaResourceEnum("Display_DurationType_{0}")]
        [TypeConverter(typeof(StateDurationTypeEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public DurationType StateDurationType
        {
            get { return stateDurationType; }
            set
            {
                stateDurationType = value;
                // An indefinite state has no length, so any previously entered time is dropped;
                // switching back to TimeSpan later starts from zero rather than from the old
                // value.
                if (stateDurationType == DurationType.Indefinite)
                    this.stateTime = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// One value is shared by StateTime, which is edited in the grid but not serialized, and
        /// StateTimeDuration, which is its serialized text form.
        /// </summary>
        private TimeSpan stateTime;
        /// <summary>
        /// Gets or sets the amount of time the state should last (as a duration).
        /// </summary>
        [LocDisplayName("MacroRule_Display_ActivationTime")]
        [LocDescription("MacroRule_Description_ActivationTime")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [SortedProperty(8)]
        [MainProperty(true)]
        [TypeConverter(typeof(StateTimeConverter))]
        [PropertyValidator(typeof(PropertyValidatorMacroEventTime))]
        [XmlIgnore()]
        public TimeSpan StateTime
        {
            get { return stateTime; }
            set { stateTime = value; }
        }

        /// <summary>
        /// Gets or sets the amount of time the state should last (as a duration), expressed as a string.
        /// </summary>
        [Browsable(false)]
        public string StateTimeDuration
        {
            // XmlConvert writes the XML Schema duration format, so 90 seconds becomes PT1M30S;
            // this string is what XmlSerializer stores, because StateTime carries XmlIgnore.
            get { return XmlConvert.ToString(stateTime); }
            // Parsing expects the same duration syntax and throws FormatException on text that is
            // not a valid duration.
            set { stateTime = XmlConvert.ToTimeSpan(value); }
        }
        #endregion

        #region GetRuleMarkup

        /// <summary>
        /// Retrieves the markup that displays the values selected in the properties of the MacroRule.
        /// </summary>
        /// <param name="startMarkup">The xml markup that specifies the start markup expected.</param>
        /// <param name="endMarkup">The xml markup that specifies the end markup expected.</param>
        /// <returns>The markup for the current MacroRule.</returns>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            // Both branches share this start template; only the detail in parentheses differs.
            string template = "MacroRule_Text_ElevatorAction_Start";
            if (this.StatusTransition == StatusConditionTransition.Enter)
            {
                // For Enter the detail is the duration: an indefinite state gives "<floor>
                // (<duration type>)", while a timed one gives "<floor> (<duration type> -
                // <time>)".
                string stateText = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", this.GetPropertyString("AccessFloor"), this.StateDurationType == DurationType.Indefinite ? this.GetPropertyString("StateDurationType") : string.Format(CultureInfo.CurrentCulture, "{0} - {1}", this.GetPropertyString("StateDurationType"), this.GetPropertyString("StateTime")));
                string text = MacroRule.GetResourceStringWithMarkupParameters(template, startMarkup, endMarkup, stateText);
                sb.Append(text);
            }
            else
            {
                // For any other transition the duration cannot be edited, so the transition itself
                // is shown in its place.
                string stateText = string.Format(CultureInfo.CurrentCulture, "{0} ({1})", this.GetPropertyString("AccessFloor"), this.GetPropertyString("StatusTransition"));
                string text = MacroRule.GetResourceStringWithMarkupParameters(template, startMarkup, endMarkup, stateText);
                sb.Append(text);
            }

            return sb.ToString();
        }

        #endregion

        #region ValidateData

        /// <override></override>
        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool isValid = true;
            // These three display strings only fill the placeholders of the error messages below.
            string macroType = this.GetPropertyString("RuleType");
            string index = this.GetPropertyString("Order");
            string actionType = this.GetPropertyString("AlveVikType");

            // An id of 0 means no elevator has been chosen.
            if (this.ObjectId == 0)
            {
                this.Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_ObjectIdRequired", macroType, index, actionType) + Environment.NewLine;
                isValid = false;
            }

            // This check runs independently of the id check, so both errors can be reported in one
            // pass. Messages accumulate on Macro.ErrorMessage, one per line. A floor of 0 is both
            // the default and the value the ObjectId setter writes when the elevator changes.
            if (this.AccessFloor == 0)
            {
                this.Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_OneStateRequired", macroType, index, actionType) + Environment.NewLine;
                isValid = false;
            }

            return isValid;
        }
        #endregion


        /// <summary>
        /// Presents AccessFloor as a drop-down of the chosen elevator's level names and maps the
        /// selected text back to its integer.
        /// </summary>
        private class FloorConverter : Int32Converter
        {

            /// <summary>
            /// This maps level text to floor number. It is rebuilt by each GetStandardValues call
            /// and read by ConvertTo and ConvertFrom, so lookups see whatever the most recent load
            /// on this converter instance produced.
            /// </summary>
            private Dictionary<string, int> list = new Dictionary<string, int>();

            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                bool result = false;
                try
                {
                    ElevatorAction action = context.Instance as ElevatorAction;
                    if (action != null)
                    {
                        // The controller is reached through the macro, and an elevator is needed
                        // before there is anything to list, so the drop-down is offered only once
                        // both exist.
                        if (action.Macro != null && action.ObjectId > 0)
                            result = true;
                    }
                }
                catch (Exception ex)
                {
                    // Errors are passed to the macro's display provider rather than leaving the
                    // grid call, and the method then reports false.
                    if (context != null)
                    {
                        ((MacroRule)context.Instance).Macro.DisplayProvider.DisplayError(ex);
                    }
                }
                return result;
            }

            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
            {
                try
                {
                    // The list is cleared first so that levels of an earlier elevator never mix
                    // with the new ones. If loading fails part-way, the entries parsed so far
                    // remain.
                    list.Clear();
                    if (context != null && context.Instance is ElevatorAction)
                    {
                        ElevatorAction action = context.Instance as ElevatorAction;
                        if (action != null && action.ObjectId > 0)
                        {
                            // The cast expects the object under this id to be an Elevator; any
                            // failure here lands in the catch block and leaves the list empty.
                            Elevator elevator = (Elevator)action.Macro.Controller.GetAlveVik(action.ObjectId);
                            if (!string.IsNullOrEmpty(elevator.ElevatorLevels))
                            {
                                // For example, ElevatorLevels "1,2,5" gives the entries "1"→1,
                                // "2"→2 and "5"→5. int.Parse accepts surrounding spaces, but the
                                // key keeps the raw piece. A repeated level makes Add throw, which
                                // ends the loop and keeps the entries added so far.
                                string[] levels = elevator.ElevatorLevels.Split(',');
                                foreach (string level in levels)
                                    list.Add(level, int.Parse(level, CultureInfo.InvariantCulture));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        ((MacroRule)context.Instance).Macro.DisplayProvider.DisplayError(ex);
                    }
                }
                // The grid receives the integers, and ConvertTo turns each one back into its level
                // text for display.
                return new TypeConverter.StandardValuesCollection(list.Values);
            }

            [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
            public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
            {
                // The user may pick only a listed floor, not type a free value.
                return true;
            }

            [SuppressMessage( "Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes" )]
            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                bool result = false;
                try
                {
                    // The conversion to int is declared supported here; other destination types
                    // are decided by Int32Converter.
                    if (destinationType == typeof(int))
                    {
                        result = true;
                    }
                    else
                    {
                        result = base.CanConvertTo(context, destinationType);
                    }
                }
                catch (Exception ex)
                {
                    ((MacroRule)context.Instance).Macro.DisplayProvider.DisplayError(ex);
                }
                return result;
            }

            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                string returnVal = string.Empty;
                try
                {
                    // Only the int-to-string conversion is handled here; every other pair is
                    // passed to Int32Converter.
                    if (destinationType == typeof(string) && value is int)
                    {
                        // The list may be empty or come from another load, for example before the
                        // drop-down was ever opened, so it is reloaded when a positive value is
                        // missing from it. A value of 0 skips the reload.
                        if ((int)value > 0 && !list.ContainsValue((int)value))
                        {
                            this.GetStandardValues(context);
                        }
                        // This is a reverse lookup by value: with levels "1,2,5", the value 5
                        // returns "5", while a value that is not among the levels, including 0,
                        // yields an empty string.
                        foreach (KeyValuePair<string, int> item in list)
                        {
                            if (item.Value == (int)value)
                            {
                                returnVal = item.Key;
                                break;
                            }
                        }
                    }
                    else
                    {
                        return base.ConvertTo(context, culture, value, destinationType);
                    }
                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        ((MacroRule)context.Instance).Macro.DisplayProvider.DisplayError(ex);
                    }
                }
                return returnVal;
            }

            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                // Text input is accepted only when a floor list can be offered, whatever the
                // source type.
                return this.GetStandardValuesSupported(context);
            }

            [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                object obj = null;
                try
                {
                    string text = value as string;
                    if (text != null)
                    {
                        // Only text present in the loaded list converts. Unknown text throws
                        // KeyNotFoundException, which is reported and leaves null as the result.
                        obj = list[text];
                    }
                    else
                        obj = base.ConvertFrom(context, culture, value);
                }
                catch (Exception ex)
                {
                    if (context != null)
                    {
                        ((MacroRule)context.Instance).Macro.DisplayProvider.DisplayError(ex);
                    }
                }
                return obj;
            }
        }

        #region StateDurationTypeEnumConverter
        /// <summary>
        /// Enables the duration type only for the Enter transition, matching the text that
        /// GetRuleMarkup builds.
        /// </summary>
        private class StateDurationTypeEnumConverter : SolroviaResourceEnumConverter
        {
            public StateDurationTypeEnumConverter(Type type)
                : base(type)
            {
            }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                ElevatorAction action = context.Instance as ElevatorAction;
                if (action != null)
                {
                    if (action.StatusTransition == StatusConditionTransition.Enter)
                    {
                        return true;
                    }
                }
                return false;
            }
        }
        #endregion
        
        #region StateTimeConverter
        private class StateTimeConverter : TimeSpanConverter
        {
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                ElevatorAction action = context.Instance as ElevatorAction;
                if (action != null)
                {
                    // The time can be edited only when a timed duration is chosen; with
                    // Indefinite, the StateDurationType setter has already set it to zero.
                    if (action.StateDurationType == DurationType.TimeSpan)
                    {
                        return base.CanConvertFrom(context, sourceType);
                    }
                }
                return false;
            }
        }
        #endregion
    }
}
