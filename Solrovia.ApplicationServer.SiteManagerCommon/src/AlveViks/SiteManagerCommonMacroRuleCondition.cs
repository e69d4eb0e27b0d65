/*
 * Defines two macro conditions, one macro action and one time validator that a property-grid macro
 * editor displays and checks. Each rule class uses attributes to expose its settings to the grid
 * and builds a readable sentence from resource strings in GetRuleMarkup. ValidateData appends one
 * line per problem to Macro.ErrorMessage and returns false. The nested converters read the rule
 * being edited through context.Instance, so one property can switch another on or off, and
 * properties marked RefreshProperties.All make the grid query them again after a change.
 * ReaderCondition also checks the whole MacroRuleCollection: the actions it may trigger and any
 * time schedule conditions that point back to a reader condition.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml;
using VisualHint.SmartPropertyGrid;

using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using LocCategoryAttribute = Solrovia.ApplicationServer.Common.LocCategoryAttribute;
using LocDescriptionAttribute = Solrovia.ApplicationServer.Common.LocDescriptionAttribute;
using LocDisplayNameAttribute = Solrovia.ApplicationServer.Common.LocDisplayNameAttribute;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
  #region PowerSupplyCondition

  /// <summary>
  /// Condition on the status of one power supply chosen by ObjectId, or of any power supply when
  /// AnyPowerSupply is set; the status starts as Tamper through the field initializer.
  /// </summary>
  [Serializable]
  public class PowerSupplyCondition : MacroConditionRule
  {
    /// <summary>
    /// The drop-down offers only the AllowedValues list, which leaves out None. ValidateData still
    /// rejects None, because a value set in code or read from storage bypasses the list.
    /// </summary>
    [LocDisplayName("MacroRule_Display_StatusCondition")]
    [LocDescription("MacroRule_Description_StatusCondition")]
    [LocCategory("MacroRule_Category_Parameters", 8)]
    [SortedProperty(8)]
    [MainProperty(true)]
    [SolroviaResourceEnum(
       "Macro_Enum_PowerSupplyStatus_{0}",
       AllowedValues = new object[] 
         { PowerSupplyStatus.Tamper,
           PowerSupplyStatus.Offline,
           PowerSupplyStatus.ACFailed,
           PowerSupplyStatus.Battery,
           PowerSupplyStatus.FuseFailed,
           PowerSupplyStatus.NoBattery,
           PowerSupplyStatus.TemperatureFailed })]
    [TypeConverter(typeof(SolroviaResourceEnumConverter))]
    public PowerSupplyStatus PowerSupplyStatus
    {
      get { return vaultStatus; }
      set { vaultStatus = value; }
    }


    /// <summary>
    /// Overridden only to attach the power supply picker; its converter turns the picker off while
    /// AnyPowerSupply is true.
    /// </summary>
    [LocDisplayName("CommandManagement_PowerSupply_ObjectId_DisplayName")]
    [LocDescription("CommandManagement_PowerSupply_ObjectId_Description")]
    [LocCategory("MacroRule_Category_Subject", 4)]
    [SortedProperty(4)]
    [AlveVikType(OpenAlveVikType.PowerSupply)]
    [MainProperty(true)]
    [TypeConverter(typeof(PowerSupplyCondition.AnyPowerSupplyDependentConverter))]
    public override long ObjectId
    {
      get { return base.ObjectId; }
      set { base.ObjectId = value; }
    }


    /// <summary>
    /// RefreshProperties.All makes the grid ask ObjectId's converter again, so the picker is
    /// enabled or disabled as soon as this box changes.
    /// </summary>
    [LocDisplayName("MacroRule_Display_AnyPowerSupply")]
    [LocCategory("MacroRule_Category_Subject", 4)]
    [SortedProperty(5)]
    [RefreshProperties(RefreshProperties.All)]
    public bool AnyPowerSupply
    {
      get { return anyPowerSupply; }
      set 
      { 
        // Turning the flag on clears ObjectId to 0. Turning it off does not bring the earlier id
        // back, so ValidateData reports a missing object until a supply is picked again.
        anyPowerSupply = value;
        if (anyPowerSupply)
          ObjectId = 0;
      }
    }


    /// <summary>
    /// Fixed to PowerSupply with no setter, so this rule always reports that subject type.
    /// </summary>
    [LocDisplayName("MacroRule_Display_AlveVikType")]
    [LocDescription("MacroRule_Description_AlveVikType")]
    [LocCategory("AlveVik_Category_Identification")]
    public override OpenAlveVikType AlveVikType
    {
      get { return OpenAlveVikType.PowerSupply; }
    }


    [LocDisplayName("MacroRule_Display_Activation_StatusTransition")]
    [LocDescription("MacroRule_Description_StatusTransition")]
    [LocCategory("MacroRule_Category_Parameters", 7)]
    [SortedProperty(7)]
    [MainProperty(true)]
    [PropertyFeel("radiobutton")]
    [PropertyLook(typeof(PropertyRadioButtonLook))]
    [PropertyHeightMultiplier(2)]
    [SolroviaResourceEnum("{1}_Event_{0}")]
    [TypeConverter(typeof(SolroviaResourceEnumConverter))]
    public StatusConditionTransition StatusTransition { get; set; }


    #region Overrides

    /// <summary>
    /// The object name, the status text and the transition text are passed in that order; the
    /// resource string decides where each one appears between the markup tags.
    /// </summary>
    public override string GetRuleMarkup(string startMarkup, string endMarkup)
    {
      string objectName = GetObjectName();
      string statusTransition = GetPropertyString("StatusTransition");
      string powerSupplyStatus = GetPropertyString("PowerSupplyStatus");
      string resourceName = "MacroRule_Text_PowerSupplyCondition";
      string text = MacroRule.GetResourceStringWithMarkupParameters(
        resourceName, startMarkup, endMarkup, objectName, powerSupplyStatus, statusTransition);
      return text;
    }


    /// <summary>
    /// Both checks always run and neither returns early, so their messages add up. For example,
    /// ObjectId 0 with AnyPowerSupply false and status None appends two lines and returns false.
    /// </summary>
    public override bool ValidateData(MacroRuleCollection rules)
    {
      bool ok = true;

      // These display strings fill the placeholders of each error resource, so a message names the
      // rule type, its order and its object type.
      string ruleType = GetPropertyString("RuleType");
      string order = GetPropertyString("Order");
      string objectType = GetPropertyString("AlveVikType");

      if (ObjectId == 0 && !AnyPowerSupply)
      {
        Macro.ErrorMessage +=
          ResourceManager.GetString("Macro_Error_ObjectIdRequired", ruleType, order, objectType) + System.Environment.NewLine;
        ok = false;
      }

      if (PowerSupplyStatus == PowerSupplyStatus.None)
      {
        Macro.ErrorMessage +=
          ResourceManager.GetString("Macro_Error_OneStatusRequired", ruleType, order, objectType) + System.Environment.NewLine;
        ok = false;
      }

      return ok;
    }

    #endregion


    #region private data members

    private bool anyPowerSupply;

    /// <summary>
    /// Starting at Tamper rather than None means a new condition passes the status check without
    /// any edit.
    /// </summary>
    private PowerSupplyStatus vaultStatus = PowerSupplyStatus.Tamper;

    #endregion


    #region Converters

    /// <summary>
    /// Switches off the power supply list while the condition is set to any supply. CanConvertFrom
    /// returns the same answer, so typed input is blocked along with the drop-down.
    /// </summary>
    private class AnyPowerSupplyDependentConverter : AlveVikOfSiteConverter
    {
      [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
      public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
      {
        bool supported = true;
        try
        {
          // If the instance is not a PowerSupplyCondition, supported stays true and the list
          // behaves as usual.
          PowerSupplyCondition condition = context.Instance as PowerSupplyCondition;
          if (condition != null)
          {
            if (condition.AnyPowerSupply)
              supported = false;
          }
        }
        catch (Exception ex)
        {
          ((IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
        }

        return supported;
      }


      public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
      {
        return GetStandardValuesSupported(context);
      }
    }

    #endregion
  }

  #endregion


  #region PropertyValidatorMacroEventTime

  /// <summary>
  /// Accepts a duration only if it fits its range: up to 2 minutes it must be whole seconds, and up
  /// to 2 hours whole minutes. Each failure writes its own message into the shared static
  /// PropertyValidatorBase.Message.
  /// </summary>
  public class PropertyValidatorMacroEventTime : PropertyValidatorBase
  {
    #region inherited public members

    public override bool Check(object value, bool modify)
    {
      // The value is unboxed straight to TimeSpan, so the property this validator is attached to
      // must be a TimeSpan.
      TimeSpan ts = (TimeSpan)value;

      // A negative span fails at once and does not go on to the range checks.
      if (ts < TimeSpan.Zero)
      {
        PropertyValidatorBase.Message = ResourceManager.GetString("Macro_Error_TimeNegative");
      }
      else if (ts <= TimeSpan.FromMinutes(2))
      {
        // Both limits are inclusive. 90 s passes; 1.5 s fails because TotalSeconds 1.5 rounds to
        // 2; exactly 2 minutes passes here as 120 whole seconds.
        if (ts.TotalSeconds == Math.Round(ts.TotalSeconds))
        {
          return true;
        }

        PropertyValidatorBase.Message = ResourceManager.GetString("Macro_Error_TimeInSeconds");
      }
      else if (ts <= TimeSpan.FromHours(2))
      {
        // 45 minutes passes. 3 min 30 s fails because TotalMinutes 3.5 rounds to 4. Exactly 2
        // hours passes as 120 whole minutes.
        if (ts.TotalMinutes == Math.Round(ts.TotalMinutes))
        {
          return true;
        }

        PropertyValidatorBase.Message = ResourceManager.GetString("Macro_Error_TimeInMinutes");
      }
      else
      {
        // Anything above 2 hours, such as 2 h 1 min, fails without a rounding check.
        PropertyValidatorBase.Message = ResourceManager.GetString("Macro_Error_TimeTooBig");
      }

      // Only on failure, and only when modify is set, the value held by the grid is reset to
      // TimeSpan.Zero, so a rejected entry does not stay in place.
      if (modify)
      {
        Enumerator.Property.Value.SetValue(TimeSpan.Zero);
      }

      return false;
    }

    #endregion
  }

  #endregion


  #region ReaderAction

  /// <summary>
  /// Action on one reader made of up to three optional steps: a category with its mode and
  /// sometimes a duration, a reset type, and clearing passback status. ValidateData requires at
  /// least one of them.
  /// </summary>
  [Serializable]
  public class ReaderAction : MacroActionRule
  {
    #region Public Members

    /// <summary>
    /// Overridden to attach the reader picker for the site.
    /// </summary>
    [LocDisplayName("CommandManagement_Reader_ObjectId_DisplayName")]
    [LocDescription("CommandManagement_Reader_ObjectId_Description")]
    [LocCategory("MacroRule_Category_Subject", 2)]
    [SortedProperty(4)]
    [AlveVikType(OpenAlveVikType.Reader)]
    [MainProperty(true)]
    [TypeConverter(typeof(AlveVikOfSiteConverter))]
    public override long ObjectId
    {
      get { return base.ObjectId; }
      set { base.ObjectId = value; }
    }


    [LocDisplayName("MacroRule_Display_AlveVikType")]
    [LocDescription("MacroRule_Description_AlveVikType")]
    [LocCategory("AlveVik_Category_Identification")]
    public override OpenAlveVikType AlveVikType
    {
      get { return OpenAlveVikType.Reader; }
    }


    [LocDisplayName("MacroRule_Display_ReaderCategory")]
    [LocDescription("MacroRule_Description_ReaderCategory")]
    [LocCategory("MacroRule_Category_Parameters", 3)]
    [SortedProperty(5)]
    [MainProperty(true)]
    [TypeConverter(typeof(SolroviaResourceEnumConverter))]
    [SolroviaResourceEnum("Macro_Enum_ReaderActionCategory_{0}")]
    [RefreshProperties(RefreshProperties.All)]
    public ReaderActionCategory ReaderCategory { get; set; }


    /// <summary>
    /// The mode can be edited only for categories handled by ReaderCategoryDependentEnumConverter.
    /// For None, PinOverride and ExtendAccess it is greyed out, but its stored value is kept.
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
    [TypeConverter(typeof(ReaderCategoryDependentEnumConverter))]
    [RefreshProperties(RefreshProperties.All)]
    public StatusConditionTransition StatusTransition { get; set; }


    /// <summary>
    /// Editable only when GetRuleMarkup would show a duration. Choosing Indefinite sets the stored
    /// time to zero. Choosing TimeSpan leaves the stored time as it is.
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
        if (stateDurationType == DurationType.Indefinite)
          stateTime = TimeSpan.Zero;
      }
    }


    /// <summary>
    /// Marked XmlIgnore, so StateTimeDuration carries this value in XML. Typed text is accepted
    /// only when StateDurationType is TimeSpan, and entries are checked by
    /// PropertyValidatorMacroEventTime.
    /// </summary>
    [LocDisplayName("MacroRule_Display_ActivationTime")]
    [LocDescription("MacroRule_Description_ActivationTime")]
    [LocCategory("AlveVik_Category_Miscellaneous", 4)]
    [SortedProperty(8)]
    [MainProperty(true)]
    [TypeConverter(typeof(StateTimeConverter))]
    [PropertyValidator(typeof(PropertyValidatorMacroEventTime))]
    [XmlIgnore]
    public TimeSpan StateTime
    {
      get { return stateTime; }
      set { stateTime = value; }
    }


    [LocDisplayName("MacroRule_Display_ResetType")]
    [LocDescription("MacroRule_Description_ResetType")]
    [LocCategory("AlveVik_Category_Miscellaneous", 3)]
    [SortedProperty(9)]
    [MainProperty(false)]
    [TypeConverter(typeof(SolroviaResourceEnumConverter))]
    [SolroviaResourceEnum("Macro_Enum_ReaderResetType_{0}")]
    [RefreshProperties(RefreshProperties.All)]
    public ReaderResetType ResetType { get; set; }


    [LocDisplayName("MacroRule_Display_ClearPassbackStatus")]
    [LocDescription("MacroRule_Description_ClearPassbackStatus")]
    [LocCategory("AlveVik_Category_Miscellaneous", 3)]
    [SortedProperty(10)]
    [MainProperty(false)]
    public bool ClearPassbackStatus { get; set; }


    /// <summary>
    /// Hidden from the grid. Gives the XML form of stateTime as an ISO 8601 duration, so 90 seconds
    /// is written as PT1M30S. Reading a malformed string makes XmlConvert throw a FormatException.
    /// </summary>
    [Browsable(false)]
    public string StateTimeDuration
    {
      get { return XmlConvert.ToString(stateTime); }
      set { stateTime = XmlConvert.ToTimeSpan(value); }
    }

    #endregion


    #region Overrides

    /// <summary>
    /// Builds the sentence in order: the start, the category part with an optional duration, the
    /// reset part and the passback part, with the extra connector text placed between parts that
    /// follow one another. Example: GreenLed with ActivatedDeactivated, a reset type and passback
    /// clearing gives start, category, space and duration, extra, reset, extra, clear.
    /// </summary>
    public override string GetRuleMarkup(string startMarkup, string endMarkup)
    {
      StringBuilder text = new StringBuilder();

      string objectName = GetObjectName();
      string resourceName = "MacroRule_Text_ReaderAction_Start";
      string startText = MacroRule.GetResourceStringWithMarkupParameters(
        resourceName, startMarkup, endMarkup, objectName);
      text.Append(startText);

      if (ReaderCategory != ReaderActionCategory.None)
      {
        resourceName = "MacroRule_Text_ReaderAction_Category";
        string readerCategory = GetPropertyString("ReaderCategory");
        string statusTransition = GetPropertyString("StatusTransition");
        string categoryText = MacroRule.GetResourceStringWithMarkupParameters(
          resourceName, startMarkup, endMarkup, readerCategory, statusTransition);
        text.Append(categoryText);

        // Uses the same test as StateDurationTypeEnumConverter, so the duration appears in the
        // text exactly when the duration fields can be edited; change both together.
        bool isDotReader =
          (ReaderCategory == ReaderActionCategory.Buzzer ||
           ReaderCategory == ReaderActionCategory.GreenLed ||
           ReaderCategory == ReaderActionCategory.RedLed) &&
          StatusTransition == StatusConditionTransition.ActivatedDeactivated;

        bool hasDuration =
          isDotReader ||
          ReaderCategory == ReaderActionCategory.ExtendAccess ||
          ReaderCategory == ReaderActionCategory.PinOverride;


        if (hasDuration)
        {
          string stateDuration = GetPropertyString("StateTime");
          resourceName = "MacroRule_Text_ReaderAction_Duration";
          categoryText = MacroRule.GetResourceStringWithMarkupParameters(
            resourceName, startMarkup, endMarkup, stateDuration);
          text.Append(" ");
          text.Append(categoryText);

        }

        // The connector is added only if a reset or passback part will follow, so the text does
        // not end with a dangling connector.
        if (ResetType != ReaderResetType.None || ClearPassbackStatus)
          addExtra(text, startMarkup, endMarkup);
      }

      // This part is written even when ReaderCategory is None; in that case it follows the start
      // text with no connector before it.
      if (ResetType != ReaderResetType.None)
      {
        resourceName = "MacroRule_Text_ReaderAction_Reset";
        string resetType = GetPropertyString("ResetType");
        string resetText = MacroRule.GetResourceStringWithMarkupParameters(
          resourceName, startMarkup, endMarkup, resetType);
        text.Append(resetText);

        if (ClearPassbackStatus)
          addExtra(text, startMarkup, endMarkup);
      }

      if (ClearPassbackStatus)
      {
        resourceName = "MacroRule_Text_ReaderAction_ClearPassbackStatus";
        string checkText = GetPropertyString("ClearPassbackStatus");
        string clearText = MacroRule.GetResourceStringWithMarkupParameters(
          resourceName, startMarkup, endMarkup, checkText);
        text.Append(clearText);
      }


      return text.ToString();
    }


    /// <summary>
    /// Requires a reader and at least one of the three steps. Category None, reset None and
    /// ClearPassbackStatus false fails with the one-state message.
    /// </summary>
    public override bool ValidateData(MacroRuleCollection rules)
    {
      bool ok = true;

      string ruleType = GetPropertyString("RuleType");
      string order = GetPropertyString("Order");
      string objectType = GetPropertyString("AlveVikType");

      if (ObjectId == 0)
      {
        Macro.ErrorMessage +=
          ResourceManager.GetString("Macro_Error_ObjectIdRequired", ruleType, order, objectType) + System.Environment.NewLine;
        ok = false;
      }

      if (ReaderCategory == ReaderActionCategory.None &&
          ResetType == ReaderResetType.None &&
          ClearPassbackStatus == false)
      {
        Macro.ErrorMessage +=
          ResourceManager.GetString("Macro_Error_OneStateRequired", ruleType, order, objectType) + System.Environment.NewLine;
        ok = false;
      }

      return ok;
    }

    #endregion


    #region private data members

    private DurationType stateDurationType;

    private TimeSpan stateTime;


    /// <summary>
    /// Writes the shared connector resource, passing an array with a single null as its parameter
    /// list.
    /// </summary>
    private static void addExtra(StringBuilder text, string startMarkup, string endMarkup)
    {
      string resourceName = "MacroRule_Text_Extra";
      string extraText = MacroRule.GetResourceStringWithMarkupParameters(
        resourceName, startMarkup, endMarkup, new string[] { null });
      text.Append(extraText);
    }

    #endregion


    #region Converters

    /// <summary>
    /// Enables the mode radio buttons only for categories that have a mode, and disables them when
    /// the instance is not a ReaderAction.
    /// </summary>
    class ReaderCategoryDependentEnumConverter : SolroviaResourceEnumConverter
    {
      public ReaderCategoryDependentEnumConverter(Type type)
        : base(type)
      {
      }


      public override bool IsEnabled(ITypeDescriptorContext context)
      {
        ReaderAction macroRule = context.Instance as ReaderAction;
        if (macroRule != null)
        {
          bool enabled = true;
          if (macroRule.ReaderCategory == ReaderActionCategory.None ||
             macroRule.ReaderCategory == ReaderActionCategory.PinOverride ||
             macroRule.ReaderCategory == ReaderActionCategory.ExtendAccess)
            enabled = false;
          return enabled;
        }
        else
          return false;
      }
    }


    /// <summary>
    /// Enables the duration type for the buzzer or an LED used with ActivatedDeactivated, and for
    /// PinOverride and ExtendAccess. These are the cases in which GetRuleMarkup shows a duration.
    /// </summary>
    class StateDurationTypeEnumConverter : SolroviaResourceEnumConverter
    {
      public StateDurationTypeEnumConverter(Type type)
        : base(type)
      {
      }


      public override bool IsEnabled(ITypeDescriptorContext context)
      {
        ReaderAction macroRule = context.Instance as ReaderAction;
        if (macroRule != null)
        {
          bool isDotReader =
            (macroRule.ReaderCategory == ReaderActionCategory.Buzzer ||
             macroRule.ReaderCategory == ReaderActionCategory.GreenLed ||
             macroRule.ReaderCategory == ReaderActionCategory.RedLed) &&
            macroRule.StatusTransition == StatusConditionTransition.ActivatedDeactivated;

          bool hasDuration =
            macroRule.ReaderCategory == ReaderActionCategory.PinOverride ||
            macroRule.ReaderCategory == ReaderActionCategory.ExtendAccess;

          if (isDotReader || hasDuration)
          {
            return true;
          }
        }

        return false;
      }
    }


    /// <summary>
    /// While the duration type is not TimeSpan, text cannot be converted, so StateTime behaves as
    /// read-only in the grid.
    /// </summary>
    class StateTimeConverter : TimeSpanConverter
    {
      public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
      {
        ReaderAction macroRule = context.Instance as ReaderAction;
        if (macroRule != null)
        {
          if (macroRule.StateDurationType == DurationType.TimeSpan)
          {
            return base.CanConvertFrom(context, sourceType);
          }
        }

        return false;
      }
    }

    #endregion
  }

  #endregion


  #region ReaderCondition

  /// <summary>
  /// Event condition on a set of readers, identified by EventId. The single ObjectId is hidden
  /// because Readers holds the targets.
  /// </summary>
  [Serializable]
  public class ReaderCondition : MacroEventConditionRule
  {
    #region EventId

    [LocDisplayName("MacroRule_Display_Event")]
    [LocDescription("MacroRule_Description_Event")]
    [LocCategory("MacroRule_Category_Parameters", 9)]
    [SortedProperty(9)]
    [MainProperty(true)]
    [SolroviaResourceEnum(@"Display_ReaderEvent_{0}")]
    [TypeConverter(typeof(SolroviaResourceEnumConverter))]
    public ReaderEventType EventType { get; set; }

    #endregion


    [LocDisplayName("MacroRule_Display_AlveVikType")]
    [LocDescription("MacroRule_Description_AlveVikType")]
    [LocCategory("AlveVik_Category_Identification")]
    public override OpenAlveVikType AlveVikType
    {
      get { return OpenAlveVikType.Reader; }
    }


    /// <summary>
    /// Readers are ticked in a checked list built from the site's readers. The collection starts
    /// out empty, and an empty collection fails validation.
    /// </summary>
    [LocDisplayName("MacroRule_Display_Readers")]
    [LocDescription("MacroRule_Description_Readers")]
    [LocCategory("MacroRule_Category_Subject", 3)]
    [SortedProperty(3)]
    [MainProperty(true)]
    [AlveVikType(OpenAlveVikType.Reader)]
    [TypeConverter(typeof(AlveVikOfSiteConverter))]
    [Editor(typeof(CheckedListBoxEditor<long>), typeof(System.Drawing.Design.UITypeEditor))]
    public Int64Collection Readers
    {
      get { return readers; }
      set { readers = value; }
    }


    [LocDisplayName("MacroRule_Display_EventId")]
    [LocDescription("MacroRule_Description_EventId")]
    [LocCategory("Common_Category_Connection", 25)]
    [SortedProperty(25)]
    public override long EventId
    {
      get
      {
        // Reading the property gives a zero id a value from NextReaderEventId and stores it. Any
        // read, including by GetPropertyString or ValidateData, therefore fixes the id, and the
        // zero check in ValidateData can only fail if that call returned 0.
        if (base.EventId == 0)
          base.EventId = NextReaderEventId();
        return base.EventId;
      }
      set { base.EventId = value; }
    }


    /// <summary>
    /// Hidden and not written to XML, since this condition uses Readers instead.
    /// </summary>
    [Browsable(false)]
    [XmlIgnore]
    public override long ObjectId
    {
      get { return base.ObjectId; }
      set { base.ObjectId = value; }
    }


    [Browsable(false)]
    public override long TriggerId
    {
      get { return base.TriggerId; }
      set { base.TriggerId = value; }
    }


    /// <summary>
    /// Hidden and not written itself. By XmlSerializer's Specified naming rule it decides whether
    /// TriggerId is written, and GetRuleMarkup uses it to choose the connection wording.
    /// </summary>
    [XmlIgnore]
    [Browsable(false)]
    public override bool TriggerIdSpecified
    {
      get { return base.TriggerIdSpecified; }
      set { base.TriggerIdSpecified = value; }
    }


    #region Overrides

    /// <summary>
    /// Both the event id and the trigger id are always passed; the chosen resource decides which of
    /// them it shows.
    /// </summary>
    public override string GetRuleMarkup(string startMarkup, string endMarkup)
    {
      string readers = GetPropertyString("Readers");
      string eventType = GetPropertyString("EventType");
      string resourceName = "MacroRule_Text_ReaderCondition";
      string baseText = MacroRule.GetResourceStringWithMarkupParameters(
        resourceName, startMarkup, endMarkup, readers, eventType);

      string extra;
      if (TriggerIdSpecified)
      {
        extra = "MacroRule_Text_Condition_EventTrigger";
      }
      else
      {
        extra = "MacroRule_Text_Condition_Event";
      }
      string eventId = GetPropertyString("EventId");
      string triggerId = GetPropertyString("TriggerId");
      string connection = " " +
        MacroRule.GetResourceStringWithMarkupParameters(
        extra, startMarkup, endMarkup, eventId, triggerId);

      baseText += connection;

      return baseText;
    }


    /// <summary>
    /// Runs five independent checks: readers, event id, the kind and number of actions, whether an
    /// action activates, and time schedule linking. Each failure adds its own line.
    /// </summary>
    public override bool ValidateData(MacroRuleCollection rules)
    {
      bool ok = true;

      string ruleType = GetPropertyString("RuleType");
      string order = GetPropertyString("Order");
      string objectType = GetPropertyString("AlveVikType");

      if (Readers.Count == 0)
      {
        Macro.ErrorMessage +=
          ResourceManager.GetString("Macro_Error_OneReaderRequired", ruleType, order, objectType) + System.Environment.NewLine;
        ok = false;
      }

      if (EventId == 0)
      {
        Macro.ErrorMessage +=
          ResourceManager.GetString("Macro_Error_EventIdRequired", ruleType, order, objectType) + System.Environment.NewLine;
        ok = false;
      }
      else if (!checkEventId(ruleType, order, objectType))
      {
        ok = false;
      }

      if (!validAction(rules))
      {
        Macro.ErrorMessage +=
          ResourceManager.GetString("Macro_Error_WrongNumberOfAction", ruleType, order, objectType) + System.Environment.NewLine;
        ok = false;
      }

      if (!validActionState(rules))
      {
        Macro.ErrorMessage +=
          ResourceManager.GetString("Macro_Error_ActionStateNotActivated", ruleType, order, objectType) + System.Environment.NewLine;
        ok = false;
      }

      if (!validTimeSchedule(rules))
      {
        Macro.ErrorMessage +=
          ResourceManager.GetString("Macro_Error_TimeScheduleRequired", ruleType, order, objectType) + System.Environment.NewLine;
        ok = false;
      }

      return ok;
    }

    #endregion


    #region Private Methods

    /// <summary>
    /// Every action must be an Output, Trigger or Camera, and there must be exactly one. One Output
    /// passes; an Output plus a Camera gives count 2 and fails; any other type stops the loop and
    /// fails; no actions gives count 0 and fails.
    /// </summary>
    private static bool validAction(MacroRuleCollection rules)
    {
      int count = 0;
      bool ok = true;
      foreach (MacroActionRule action in rules.Actions)
      {
        if (action.AlveVikType == OpenAlveVikType.Output ||
            action.AlveVikType == OpenAlveVikType.Trigger ||
            action.AlveVikType == OpenAlveVikType.Camera)
        {
          count++;
        }
        else
        {
          ok = false;
          break;
        }
      }

      return count == 1 && ok;
    }


    /// <summary>
    /// Passes when at least one Output, Trigger or Camera action has StateValue Activated; other
    /// action types are skipped. An empty action list fails.
    /// </summary>
    private static bool validActionState(MacroRuleCollection rules)
    {
      bool activated = false;

      foreach (MacroActionRule action in rules.Actions)
      {
        switch (action.AlveVikType)
        {
          // The cast follows the AlveVikType, so each case assumes that type maps to the matching
          // action class.
          case OpenAlveVikType.Output:
            var outputAction = action as OutputAction;
            if (outputAction.StateValue == StatusCondition.Activated)
              activated = true;
            break;

          case OpenAlveVikType.Trigger:
            var triggerAction = action as TriggerAction;
            if (triggerAction.StateValue == StatusCondition.Activated)
              activated = true;
            break;

          case OpenAlveVikType.Camera:
            var cameraAction = action as CameraAction;
            if (cameraAction.StateValue == StatusCondition.Activated)
              activated = true;
            break;
        }

        if (activated)
          break;
      }

      return activated;
    }


    /// <summary>
    /// With no time schedule conditions this check passes. Otherwise at least one schedule must
    /// have its id set and an AreaCondition that, as a 1-based index, points at a Reader condition.
    /// For example, AreaCondition 2 checks rules.Conditions[1].
    /// </summary>
    private static bool validTimeSchedule(MacroRuleCollection rules)
    {
      bool found = false;
      var timeSchedules = rules.Conditions.Where(f => f.AlveVikType == OpenAlveVikType.TimeSchedule).ToList();

      if (timeSchedules.Count == 0)
        return true;

      // Each filtered item is cast to TimeScheduleCondition, which relies on the TimeSchedule
      // subject type being carried only by that class.
      foreach (TimeScheduleCondition ts in timeSchedules)
      {
        if (ts.TimeScheduleIdSpecified &&
          ts.AreaCondition > 0 &&
          rules.Conditions[ts.AreaCondition - 1].AlveVikType == OpenAlveVikType.Reader)
        {
          found = true;
          break;
        }
      }

      return found;
    }


    /// <summary>
    /// ReaderEventIdsUsed maps each id in use to a string. When this rule's id is in the map, that
    /// string becomes the fourth argument of the error message.
    /// </summary>
    private bool checkEventId(string ruleType, string order, string objectType)
    {
      bool ok = true;
      Dictionary<long, string> eventIds = ReaderEventIdsUsed();
      if (eventIds.ContainsKey(EventId))
      {
        Macro.ErrorMessage +=
          ResourceManager.GetString("Macro_Error_EventIdUsed", ruleType, order, objectType, eventIds[EventId]) + System.Environment.NewLine;
        ok = false;
      }

      return ok;
    }

    #endregion


    #region private data members

    /// <summary>
    /// Created empty so that Count can be read on a new condition before any reader is chosen.
    /// </summary>
    private Int64Collection readers = new Int64Collection();

    #endregion
  }

  #endregion
}
