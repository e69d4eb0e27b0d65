/*
 * Models a macro, a set of condition and action rules attached to a controller, and the
 * property-grid helpers that display its rules. CreateRule builds a concrete rule for a rule kind
 * and object type and links it back to the macro. Rules reach storage as one XML string and come
 * back from DataTable rows through MacroRule.FromXml. ValidateData checks identity, controller and
 * rule counts, and for macros whose conditions make them alarm macros it also checks the physical
 * id against other macros fetched through Controller. The PhysicalId getter fills in the next free
 * id from that same lookup. ActionConverter shows action rules as expandable rows whose
 * sub-properties are ordered by PropertyOrderPair.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// A macro configuration object: it holds a description, an enabled flag, an occurrence mode
    /// and a rule collection, and its validation and physical id both depend on whether any of its
    /// conditions mark it as an alarm macro.
    /// </summary>
    [Serializable]
    [DefaultProperty("LogicalId")]
    public class Macro : AlveVik
    {
        /// <summary>
        /// The object types GetObjectTypes returns for RuleType.Action; static, so one list serves
        /// every Macro instance.
        /// </summary>
        private static IList<OpenAlveVikType> actionObjects;
        /// <summary>
        /// The object types GetObjectTypes returns for RuleType.Condition; shared the same way as
        /// actionObjects.
        /// </summary>
        private static IList<OpenAlveVikType> conditionObjects;

        /// <summary>
        /// Starts as an empty string rather than null, so GetPropertiesToSave has a string to write
        /// even if Description was never set.
        /// </summary>
        private string description = string.Empty;
        /// <summary>
        /// New macros start enabled.
        /// </summary>
        private bool enabled = true;
        /// <summary>
        /// Saved as its enum name by GetPropertiesToSave, and that name also forms the resource key
        /// for the first condition's list prefix in MacroConditionRule.GetListPrefix.
        /// </summary>
        private MacroOccurrence occurrence;
        /// <summary>
        /// Starts as an empty collection, so ValidateData and alarmMacroSet can read Conditions and
        /// Actions without a null check.
        /// </summary>
        private MacroRuleCollection rules = new MacroRuleCollection();

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="Macro"/> class.
        /// </summary>
        public Macro() : base(OpenAlveVikType.Macro)
        {
        }

        #endregion Constructors

        #region Public Properties

        /// <summary>
        /// The controller this macro belongs to; RefreshProperties.All makes the property grid
        /// re-read every property after a change, since the controller choice can affect what else
        /// is shown.
        /// </summary>
        [Browsable(true)]
        [LocDisplayName("Common_Display_ControllerId")]
        [LocDescription("Macro_Description_ControllerId")]
        [LocCategory("Common_Category_Connection", 2)]
        [SortedProperty(1)]
        [MainProperty(true)]
        [TypeConverter(typeof(ControllerIdConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public override long ParentId
        {
            get
            {
                return base.ParentId;
            }
            // The base value is stored first so that IdentifyRtuType works from the new parent id.
            set
            {
                base.ParentId = value;
                IdentifyRtuType();
            }
        }

        /// <summary>
        /// Physical id of the macro; for alarm macros the getter assigns one on first read.
        /// </summary>
        [LocDisplayName("Macro_Display_PhysicalId")]
        [TypeConverter(typeof(Int32Converter))]
        [LocDescription("Macro_Description_PhysicalId")]
        [LocCategory("Common_Category_Connection", 2)]
        [SortedProperty(4)]
        [MainProperty(true)]
        public override int PhysicalId
        {
            get
            {
                // Lazy assignment: an unset (zero) id on an alarm macro is replaced with one past
                // the highest id used by other alarm macros, e.g. others using 3 and 7 gives 8;
                // the value is stored, so later reads skip the lookup, and non-alarm macros keep
                // zero.
                if (base.PhysicalId == 0 && alarmMacroSet())
                    base.PhysicalId = (int)nextAlarmMacroId();

                return base.PhysicalId;
            }
            set
            {
                base.PhysicalId = value;
            }
        }

        /// <summary>
        /// Free text shown as a four-line multiline editor in the grid; tagged with the same
        /// configuration blocks as Rules except RC15.
        /// </summary>
        [LocDisplayName("Macro_Display_Description")]
        [LocDescription("Macro_Description_Description")]
        [LocCategory("Macro_Category_Rules", 3)]
        [SortedProperty(7)]
        [MainProperty(true)]
        [PropertyHeightMultiplier(4)]
        [PropertyFeel("multilineedit")]
        [PropertyLook(typeof(PropertyMultilineEditLook))]
        [RtuConfigurationBlock("RA23")]
        [RtuConfigurationBlock("RC6")]
        [RtuConfigurationBlock("RA14")]
        [RtuConfigurationBlock("RC12")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        [LocDisplayName("Macro_Display_Enabled")]
        [LocDescription("Macro_Description_Enabled")]
        [LocCategory("Macro_Category_Rules", 3)]
        [SortedProperty(8)]
        [MainProperty(true)]
        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        /// <summary>
        /// RefreshProperties.All refreshes the grid after a change because the occurrence feeds the
        /// wording of the first condition's prefix.
        /// </summary>
        [LocDisplayName("Macro_Display_Occurrence")]
        [LocDescription("Macro_Description_Occurrence")]
        [LocCategory("Macro_Category_Rules", 3)]
        [SortedProperty(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public MacroOccurrence Occurrence
        {
            get
            {
                return occurrence;
            }
            set
            {
                occurrence = value;
            }
        }

        /// <summary>
        /// The rule editor is named by an assembly-qualified type string and resolved when the grid
        /// opens it; the text box is hidden, so rules are edited only through that editor.
        /// </summary>
        [LocDisplayName("Macro_Display_Rules")]
        [LocDescription("Macro_Description_Rules")]
        [LocCategory("Macro_Category_Rules", 3)]
        [SortedProperty(6)]
        [MainProperty(true)]
        [Editor("Solrovia.SiteManager.RuleCollectionEditor, Solrovia.SiteManager", typeof(UITypeEditor))]
        [UITypeEditorTextBoxVisibility(false)]
        [PropertyHeightMultiplier(5)]
        [PropertyLook(typeof(PropertyMultilineEditLook))]
        [RtuConfigurationBlock("RA23")]
        [RtuConfigurationBlock("RC6")]
        [RtuConfigurationBlock("RA14")]
        [RtuConfigurationBlock("RC12")]
        [RtuConfigurationBlock("RC15")]
        public MacroRuleCollection Rules
        {
            get
            {
                return rules;
            }
            set
            {
                rules = value;
            }
        }

        #endregion Public Properties

        #region Methods

        #region Public Methods

        /// <summary>
        /// Hidden from the grid; a macro reports no areas.
        /// </summary>
        [Browsable(false)]
        public override string Areas
        {
            get
            {
                return null;
            }
        }

        /// <summary>
        /// Factory that maps a rule kind and object type to a concrete rule. The two sets differ:
        /// DoorController, TimeSchedule and AnalogueInput exist only as conditions, while Door,
        /// Counter, CardType, Camera and Elevator exist only as actions. Any pairing not listed
        /// throws ArgumentOutOfRangeException naming the offending parameter. The rule is not added
        /// to Rules; the caller adds it.
        /// </summary>
        public MacroRule CreateRule(RuleType ruleType, OpenAlveVikType objectType)
        {
            MacroRule rule = null;
            if (ruleType == RuleType.Condition)
            {
                if (objectType == OpenAlveVikType.Area)
                {
                    rule = new AreaCondition();
                }
                else if (objectType == OpenAlveVikType.Controller)
                {
                    rule = new ControllerCondition();
                }
                else if (objectType == OpenAlveVikType.Device)
                {
                    rule = new IODeviceCondition();
                }
                else if (objectType == OpenAlveVikType.Input)
                {
                    rule = new InputCondition();
                }
                else if (objectType == OpenAlveVikType.Keypad)
                {
                    rule = new KeypadCondition();
                }
                else if (objectType == OpenAlveVikType.Output)
                {
                    rule = new OutputCondition();
                }
                else if (objectType == OpenAlveVikType.Reader)
                {
                    rule = new ReaderCondition();
                }
                else if (objectType == OpenAlveVikType.DoorController)
                {
                    rule = new DoorControllerCondition();
                }
                else if (objectType == OpenAlveVikType.Trigger)
                {
                    rule = new TriggerCondition();
                }
                else if (objectType == OpenAlveVikType.Timer)
                {
                    rule = new TimerCondition();
                }
                else if (objectType == OpenAlveVikType.TimeSchedule)
                {
                    rule = new TimeScheduleCondition();
                }
                else if (objectType == OpenAlveVikType.AnalogueInput)
                {
                    rule = new AnalogueInputCondition();
                }
                else if (objectType == OpenAlveVikType.Vault)
                {
                    rule = new VaultCondition();
                }
                else if (objectType == OpenAlveVikType.PowerSupply)
                {
                    rule = new PowerSupplyCondition();
                }
                else if (objectType == OpenAlveVikType.Port)
                {
                    rule = new PortCondition();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("objectType");
                }
            }
            else if (ruleType == RuleType.Action)
            {
                if (objectType == OpenAlveVikType.Area)
                {
                    rule = new AreaAction();
                }
                else if (objectType == OpenAlveVikType.Input)
                {
                    rule = new InputAction();
                }
                else if (objectType == OpenAlveVikType.Output)
                {
                    rule = new OutputAction();
                }
                else if (objectType == OpenAlveVikType.Trigger)
                {
                    rule = new TriggerAction();
                }
                else if (objectType == OpenAlveVikType.Timer)
                {
                    rule = new TimerAction();
                }
                else if (objectType == OpenAlveVikType.Reader)
                {
                    rule = new ReaderAction();
                }
                else if (objectType == OpenAlveVikType.Door)
                {
                    rule = new DoorAction();
                }
                else if (objectType == OpenAlveVikType.Keypad)
                {
                    rule = new KeypadAction();
                }
                else if (objectType == OpenAlveVikType.Counter)
                {
                    rule = new Counteraction();
                }
                else if (objectType == OpenAlveVikType.CardType)
                {
                    rule = new CardTypeAction();
                }
                else if (objectType == OpenAlveVikType.PowerSupply)
                {
                    rule = new PowerSupplyAction();
                }
                else if (objectType == OpenAlveVikType.Camera)
                {
                    rule = new CameraAction();
                }
                else if (objectType == OpenAlveVikType.Vault)
                {
                    rule = new VaultAction();
                }
                else if (objectType == OpenAlveVikType.Port)
                {
                    rule = new PortAction();
                }
                else if (objectType == OpenAlveVikType.Controller)
                {
                    rule = new ControllerAction();
                }
                else if (objectType == OpenAlveVikType.Elevator)
                {
                    rule = new ElevatorAction();
                }
                else if (objectType == OpenAlveVikType.Device)
                {
                    rule = new DeviceAction();
                }
                else
                {
                    throw new ArgumentOutOfRangeException("objectType");
                }
            }
            else
            {
                throw new ArgumentOutOfRangeException("ruleType");
            }

            // The back-reference is set before returning so the new rule can reach its macro, e.g.
            // a condition's GetListPrefix reads Macro.Occurrence.
            rule.Macro = this;
            return rule;
        }

        /// <summary>
        /// Wraps each rule's own XML, in collection order, inside a single MacroRules element; an
        /// empty collection gives "&lt;MacroRules&gt;&lt;/MacroRules&gt;". The rule XML is appended
        /// as returned, with no further escaping.
        /// </summary>
        public string GetMacroRulesXml()
        {
            StringBuilder xml = new StringBuilder();
            xml.Append("<MacroRules>");

            foreach (MacroRule rule in this.Rules)
            {
                xml.Append(rule.ToXml());
            }

            xml.Append("</MacroRules>");
            return xml.ToString();
        }

        /// <summary>
        /// Returns the shared static list for Condition or Action; any other rule type gets a new
        /// empty read-only list on each call.
        /// </summary>
        public static IList<OpenAlveVikType> GetObjectTypes(RuleType ruleType)
        {
            IList<OpenAlveVikType> objectTypes;
            if (ruleType == RuleType.Condition)
            {
                objectTypes = Macro.conditionObjects;
            }
            else if (ruleType == RuleType.Action)
            {
                objectTypes = Macro.actionObjects;
            }
            else
            {
                objectTypes = new ReadOnlyCollection<OpenAlveVikType>(new OpenAlveVikType[0]);
            }

            return objectTypes;
        }

        /// <summary>
        /// Writes this macro's values as rows into the given table; the table must not be null.
        /// </summary>
        public override void GetPropertiesToSave(DataTable propertiesToFill, bool addClassProperty)
        {
            if (propertiesToFill == null)
                throw new ArgumentNullException("propertiesToFill");

            // The class-name row is written only when the caller asks for it, and the base call
            // below is passed false so it is not written twice.
            if (addClassProperty)
                AddPropertyValue(propertiesToFill, string.Empty, "__ClassName", GetType().FullName);

            base.GetPropertiesToSave(propertiesToFill, false);

            // The macro's own fields follow the base rows; Occurrence is stored as its enum name,
            // and custom properties are added last.
            AddPropertyValue(propertiesToFill, string.Empty, "Description", description);
            AddPropertyValue(propertiesToFill, string.Empty, "Enabled", enabled);
            AddPropertyValue(propertiesToFill, string.Empty, "Occurrence", occurrence.ToString());
            GetCustomPropertiesToSave(propertiesToFill);
        }

        /// <summary>
        /// Supplies the save key values: a fixed name of "Macro", the controller as parent,
        /// LogicalId as the id, and no node type, node id or region.
        /// </summary>
        public override void GetAlveVikSaveParameters(out long alveVikId, out string nodeType, out long? nodeId, out string name, out long? idOfParent, out int id, out int? regionId)
        {
            alveVikId = Id;
            nodeType = null;
            nodeId = null;
            name = "Macro";
            idOfParent = ParentId;
            id = LogicalId;
            regionId = null;
        }

        /// <summary>
        /// Appends one rule per row, parsed from the row's ParameterData XML and linked back to
        /// this macro; existing rules are not cleared, so loading the same table twice duplicates
        /// every rule, and ruleData must not be null.
        /// </summary>
        public void SetMacroRules(DataTable ruleData)
        {
            foreach (DataRow ruleRow in ruleData.Rows)
            {
                string parameterData = ruleRow.Field<string>("ParameterData");
                MacroRule rule = MacroRule.FromXml(parameterData);
                rule.Macro = this;
                Rules.Add(rule);
            }
        }

        /// <summary>
        /// Checks run in order site, logical id, controller, rule counts, then the alarm id, and
        /// the first failure sets ErrorMessage and ends the chain; the id lookup in
        /// checkAlarmMacroId only happens when all earlier checks pass. Individual rules are not
        /// validated here.
        /// </summary>
        public override bool ValidateData()
        {
            bool valid = true;

            // Cleared first so a message from an earlier failed check does not survive a
            // successful one.
            ErrorMessage = string.Empty;

            if (SiteId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Macro_Error_NoSiteId");
                valid = false;
            }
            else if (LogicalId == 0)
            {
                ErrorMessage = ResourceManager.GetString("Macro_Error_NoLogicalId");
                valid = false;
            }
            else if (ParentId <= 0)
            {
                ErrorMessage = ResourceManager.GetString("Common_Error_NoController");
                valid = false;
            }
            else if (this.rules.Conditions.Count == 0 || this.rules.Actions.Count == 0)
            {
                ErrorMessage = ResourceManager.GetString("Macro_Error_NotEnoughRules");
                valid = false;
            }
            else if (alarmMacroSet())
            {
                valid = checkAlarmMacroId();
            }

            return valid;
        }

        /// <summary>
        /// Per-property check used while editing; only a change to Rules is inspected and any other
        /// property passes with ErrorMessage cleared.
        /// </summary>
        public override bool ValidateData(string propName, object newValue)
        {
            bool valid = false;

            if (propName == "Rules")
            {
                valid = true;
                // newValue is the proposed collection, not yet stored in the field, so the checks
                // below use it rather than this.rules.
                MacroRuleCollection rules = (MacroRuleCollection)newValue;

                ErrorMessage = string.Empty;

                if (rules.Conditions.Count == 0 || rules.Actions.Count == 0)
                {
                    ErrorMessage = ResourceManager.GetString("Macro_Error_NotEnoughRules");
                    valid = false;
                }

                // Every rule is validated against the proposed collection even when the count
                // check already failed, and the &= keeps the result false once any rule fails.
                foreach (MacroRule rule in rules)
                {
                    bool ruleValid = rule.ValidateData(rules);
                    valid &= ruleValid;
                }
            }
            else
            {
                valid = true;
                ErrorMessage = string.Empty;
            }

            return valid;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Decides whether this macro is an alarm macro by scanning conditions and stopping at the
        /// first that qualifies: an Area condition with a trigger id or area-only condition, a
        /// TimeSchedule condition with a schedule id and AreaCondition of zero, or any condition
        /// type other than Area, TimeSchedule and Reader. Reader conditions never qualify, e.g. a
        /// macro whose only condition is a Reader gives false, while adding an Input condition
        /// gives true.
        /// </summary>
        private bool alarmMacroSet()
        {
            bool alarmSet = false;
            MacroRuleCollection rules = Rules;
            for (int i = 0; i < rules.Conditions.Count; ++i)
            {
                MacroConditionRule rule = rules.Conditions[i];

                switch (rule.AlveVikType)
                {
                    case OpenAlveVikType.Area:
                        // The as cast guards against a rule whose AlveVikType says Area but which
                        // is not an AreaCondition; such a rule does not qualify.
                        AreaCondition areaConditionRule = rule as AreaCondition;
                        if (areaConditionRule != null)
                        {
                            if (areaConditionRule.TriggerIdSpecified || areaConditionRule.AreaConditionOnly)
                                alarmSet = true;
                        }

                        break;
                    case OpenAlveVikType.TimeSchedule:
                        TimeScheduleCondition timeScheduleConditionRule = rule as TimeScheduleCondition;
                        if (timeScheduleConditionRule != null)
                        {
                            if (timeScheduleConditionRule.TimeScheduleIdSpecified && timeScheduleConditionRule.AreaCondition == 0)
                                alarmSet = true;
                        }

                        break;
                    case OpenAlveVikType.Reader:
                        break;
                    default:
                        alarmSet = true;
                        break;
                }

                if (alarmSet)
                {
                    break;
                }
            }

            return alarmSet;
        }

        /// <summary>
        /// Builds a map from physical id to display name for every other alarm macro the Controller
        /// returns for this site, using the same condition rules as alarmMacroSet; with no
        /// Controller the map is empty, so validation passes and nextAlarmMacroId returns 1.
        /// </summary>
        private Dictionary<long, string> alarmMacroIdsUsed()
        {
            Dictionary<long, string> idsUsed = new Dictionary<long, string>();
            if (Controller == null) return idsUsed;

            // The request is a two-element array of the macro object type and the site id, sent as
            // a BinaryFormatter byte array; the reply is a BinaryFormatter-serialized DataTable
            // with an Id column.
            object[] objectToSerialize = new object[2];
            objectToSerialize[0] = OpenAlveVikType.Macro;
            objectToSerialize[1] = SiteId;
            byte[] objectByteArray = Controller.GetAlveVikCollectionNodeContentDetail(SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(objectToSerialize));
            DataTable idTable = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<DataTable>(objectByteArray).Copy();
            foreach (DataRow idrow in idTable.Rows)
            {
                // Each row's Id is read as a long and the full object is fetched and cast to
                // Macro.
                Macro macro = (Macro)Controller.GetAlveVik((long)idrow["Id"]);
                // The macro being validated is recognised by LogicalId and skipped, so its own
                // stored id does not count as a clash with itself.
                if (macro.LogicalId == LogicalId)
                {//not interested in current id
                    continue;
                }

                MacroRuleCollection rules = macro.Rules;
                for (int i = 0; i < rules.Conditions.Count; ++i)
                {
                    MacroConditionRule rule = rules.Conditions[i];

                    switch (rule.AlveVikType)
                    {
                        case OpenAlveVikType.Area:
                            AreaCondition areaConditionRule = rule as AreaCondition;
                            if (areaConditionRule != null)
                            {
                                // Unlike alarmMacroSet this loop does not stop at the first
                                // qualifying condition, so the ContainsKey guard keeps
                                // Dictionary.Add from throwing when one macro has several
                                // qualifying conditions or two macros share a physical id; the
                                // first macro found keeps the entry.
                                if ((areaConditionRule.TriggerIdSpecified || areaConditionRule.AreaConditionOnly) && !idsUsed.ContainsKey(macro.PhysicalId))
                                    idsUsed.Add(macro.PhysicalId, CommonUtilities.FormatObjectName(macro.LogicalId, macro.ObjectName));
                            }

                            break;
                        case OpenAlveVikType.TimeSchedule:
                            TimeScheduleCondition timeScheduleConditionRule = rule as TimeScheduleCondition;
                            if (timeScheduleConditionRule != null)
                            {
                                if (timeScheduleConditionRule.TimeScheduleIdSpecified && timeScheduleConditionRule.AreaCondition == 0)
                                {
                                    if (!idsUsed.ContainsKey(macro.PhysicalId))
                                    {
                                        idsUsed.Add(macro.PhysicalId, CommonUtilities.FormatObjectName(macro.LogicalId, macro.ObjectName));
                                    }
                                }
                            }

                            break;
                        case OpenAlveVikType.Reader:
                            break;
                        default:
                            if (!idsUsed.ContainsKey(macro.PhysicalId))
                                idsUsed.Add(macro.PhysicalId, CommonUtilities.FormatObjectName(macro.LogicalId, macro.ObjectName));
                            break;
                    }
                }
            }

            return idsUsed;
        }

        /// <summary>
        /// Fails when another alarm macro already uses this macro's physical id, setting
        /// ErrorMessage to the localized clash message.
        /// </summary>
        private bool checkAlarmMacroId()
        {
            bool physicalAddressValid = true;
            Dictionary<long, string> addressesInUse = alarmMacroIdsUsed();
            if (PhysicalId == 0)
            {
                this.ErrorMessage = String.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("Macro_Error_PhysicalIdUsed"), addressesInUse[PhysicalId]);
                physicalAddressValid = false;
            }
            else if (addressesInUse.ContainsKey(PhysicalId))
            {
                this.ErrorMessage = String.Format(CultureInfo.InvariantCulture, ResourceManager.GetString("Macro_Error_PhysicalIdUsed"), addressesInUse[PhysicalId]);
                physicalAddressValid = false;
            }

            return physicalAddressValid;
        }

        /// <summary>
        /// Returns one past the highest id in use, or 1 when none are used; gaps are not reused,
        /// e.g. ids {1, 2, 5} give 6.
        /// </summary>
        private long nextAlarmMacroId()
        {
            long nextId = 1;
            Dictionary<long, string> addressesInUse = alarmMacroIdsUsed();
            if (addressesInUse.Count > 0)
                nextId = addressesInUse.Keys.Max()+1;

            return nextId;
        }

        #endregion Private Methods

        #endregion Methods
    }

    /// <summary>
    /// Base for action rules: the rule type is fixed to Action and ActionConverter supplies its
    /// grid display.
    /// </summary>
    [Serializable]
    [TypeConverter(typeof(ActionConverter))]
    public abstract class MacroActionRule : MacroRule
    {
        /// <summary>
        /// Hidden from the grid and left out of XML serialization; false unless a subclass
        /// overrides it.
        /// </summary>
        [Browsable(false)]
        [XmlIgnore]
        public virtual bool IsEventAction
        {
            get { return false; }
        }

        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override RuleType RuleType
        {
            get { return RuleType.Action; }
        }


        /// <summary>
        /// The first action (Order 1) gets one localized prefix and every later action a second
        /// one, so the rule list reads as a sentence.
        /// </summary>
        public override string GetListPrefix()
        {
            string prefix;
            if (this.Order == 1)
            {
                prefix = ResourceManager.GetString("MacroRule_Text_Prefix_Action_1");
            }
            else
            {
                prefix = ResourceManager.GetString("MacroRule_Text_Prefix_Action_2");
            }

            return prefix;
        }
    }

    /// <summary>
    /// Type converter that makes action rules expandable in the property grid. Each override
    /// catches any exception, reports it through the DisplayProvider of context.Instance (cast to
    /// IPropertyObject), and returns its default: false, an empty string or null.
    /// </summary>
    public class ActionConverter : ExpandableObjectConverter
    {
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            bool canConvert = false;

            try
            {
                // Conversion to MacroActionRule itself is always allowed; other targets defer to
                // the expandable-object converter.
                if (destinationType == typeof(MacroActionRule))
                {
                    canConvert = true;
                }
                else
                {
                    canConvert = base.CanConvertTo(context, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            string strValue = string.Empty;
            try
            {
                MacroActionRule action = value as MacroActionRule;

                // An action converted to string yields an empty string, so the grid row shows no
                // text beside its expand marker; other conversions defer to the base, and a
                // non-string result from the base makes the cast throw, which the catch turns into
                // an empty string.
                if (destinationType == typeof(string) && action != null)
                {
                    strValue = "";
                }
                else
                {
                    strValue = (string)base.ConvertTo(context, culture, value, destinationType);
                }
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return strValue;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            bool canConvert = false;
            try
            {
                // String input is refused, so an action row cannot be edited by typing text.
                if (sourceType == typeof(string))
                {
                    canConvert = false;
                }
                else
                {
                    canConvert = base.CanConvertFrom(context, sourceType);
                }
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return canConvert;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            object convertedValue = null;
            try
            {
                // A string value is left unconverted and the method returns null; other values go
                // to the base converter.
                string strValue = value as string;
                if (strValue == null)
                {
                    convertedValue = base.ConvertFrom(context, culture, value);
                }
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return convertedValue;
        }

        /// <summary>
        /// Always true, which lets the grid expand an action into its sub-properties.
        /// </summary>
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection subsortProperties = null;
            try
            {
                // Properties are filtered by the grid's attributes and then reordered; on failure
                // the method returns null.
                PropertyDescriptorCollection pdc = TypeDescriptor.GetProperties(value, attributes);
                subsortProperties = sortPropertyByImportance(pdc);
            }
            catch (Exception ex)
            {
                ((Attributes.IPropertyObject)context.Instance).DisplayProvider.DisplayError(ex);
            }

            return subsortProperties;
        }

        /// <summary>
        /// Orders descriptors by their SortedProperty index, ascending, with ties broken by name
        /// through PropertyOrderPair.CompareTo. Properties without the attribute get index 0 and so
        /// come before any with a positive index; e.g. A (no attribute), B (index 2) and C (index
        /// 1) come out as A, C, B.
        /// </summary>
        private static PropertyDescriptorCollection sortPropertyByImportance(PropertyDescriptorCollection originalCollection)
        {
            // convert to pairs of property name and sort index, which have a comparer
            ArrayList pairsList = new ArrayList();
            ArrayList propertyList = new ArrayList();

            foreach (PropertyDescriptor pd in originalCollection)
            {
                // make a pair:
                propertyList.Add(pd);
                Attribute a = pd.Attributes[typeof(SortedPropertyAttribute)];
                if ((a != null))
                {
                    SortedPropertyAttribute spa = (SortedPropertyAttribute)a;
                    pairsList.Add(new PropertyOrderPair(pd.Name, spa.SortedIndex));
                }
                else
                {
                    pairsList.Add(new PropertyOrderPair(pd.Name, 0));
                }
            }

            // sort it:
            pairsList.Sort();

            // put propertyname back into ArrayList
            ArrayList sortedList = new ArrayList();
            foreach (PropertyOrderPair propertyOrderPair in pairsList)
            {
                sortedList.Add(propertyOrderPair.Name);
            }

            // The new collection holds the original descriptors in their original order; the Sort
            // call with the full name array then puts them in the sorted order.
            PropertyDescriptor[] props = (PropertyDescriptor[])propertyList.ToArray(typeof(PropertyDescriptor));
            PropertyDescriptorCollection pdc2 = new PropertyDescriptorCollection(props);

            return pdc2.Sort((string[])sortedList.ToArray(typeof(string)));
        }
    }

    /// <summary>
    /// A property name paired with its sort index, compared by index first and name second.
    /// </summary>
    public class PropertyOrderPair : IComparable
    {
        private int order;
        private string name;

        public PropertyOrderPair(string name, int order)
        {
            this.order = order;
            this.name = name;
        }

        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Ascending by order, with equal orders falling back to a culture-sensitive name
        /// comparison; obj must be a PropertyOrderPair or the cast throws.
        /// </summary>
        public int CompareTo(object obj)
        {
            PropertyOrderPair other = (PropertyOrderPair)obj;
            int otherorder = other.order;
            if (otherorder == order)
            {
                string othername = other.name;
                return string.Compare(name, othername);
            }
            else if (otherorder > order)
            {
                return -1;
            }
            else
            {
                return 1;
            }
        }

        /// <summary>
        /// Two nulls are equal and one null is unequal; otherwise, in both branches below, the
        /// result depends on the names: with equal orders they are compared with string.Compare,
        /// otherwise with ordinal ==.
        /// </summary>
        public static bool operator ==(PropertyOrderPair propertyOrderPair1, PropertyOrderPair propertyOrderPair2)
        {
            // Optimization - both are null.  
            // This cast is needed to prevent endless recursion of the '==' operator calling
            // into this method again.
            if ((((object)propertyOrderPair1) == null) && (((object)propertyOrderPair2) == null))
                return true;

            // Optimization - if one is null.
            if ((((object)propertyOrderPair1) == null) || (((object)propertyOrderPair2) == null))
                return false;

            bool areEqual = false;
            // These != null tests call back into this operator with a null operand, which returns
            // at the one-null check above, so the recursion stops after one level.
            if ((propertyOrderPair1 != null)
               && (propertyOrderPair2 != null)
               && (propertyOrderPair1.order == propertyOrderPair2.order))
            {
                areEqual = ((propertyOrderPair1 != null) && (propertyOrderPair2 != null)
                            && (string.Compare(propertyOrderPair1.Name, propertyOrderPair2.Name) == 0)) ? true : false;
            }
            else
            {
                areEqual = (propertyOrderPair1 != null) && (propertyOrderPair2 != null)
                            && (propertyOrderPair1.Name == propertyOrderPair2.Name);
            }

            return areEqual;
        }

        public static bool operator !=(PropertyOrderPair propertyOrderPair1, PropertyOrderPair propertyOrderPair2)
        {
            return !(propertyOrderPair1 == propertyOrderPair2);
        }

        /// <summary>
        /// Orders by index, then by ordinal name comparison on a tie, unlike CompareTo which
        /// compares names culture-sensitively; a null on either side gives false.
        /// </summary>
        public static bool operator <(PropertyOrderPair propertyOrderPair1, PropertyOrderPair propertyOrderPair2)
        {
            // Optimization - one is null.
            if ((((object)propertyOrderPair1) == null) || (((object)propertyOrderPair2) == null))
                return false;

            bool isLessThan = false;
            if (propertyOrderPair1.order == propertyOrderPair2.order)
            {
                isLessThan = (string.CompareOrdinal(propertyOrderPair1.Name, propertyOrderPair2.Name) < 0) ? true : false;
            }
            else
            {
                isLessThan = (propertyOrderPair1.order < propertyOrderPair2.order);
            }

            return isLessThan;
        }

        /// <summary>
        /// Mirror of the less-than operator: greater index, or ordinal-greater name on equal index;
        /// a null on either side gives false.
        /// </summary>
        public static bool operator >(PropertyOrderPair propertyOrderPair1, PropertyOrderPair propertyOrderPair2)
        {
            // Optimization - one is null.
            if ((((object)propertyOrderPair1) == null) || (((object)propertyOrderPair2) == null))
                return false;

            bool isGreaterThan = false;
            if (propertyOrderPair1.order == propertyOrderPair2.order)
            {
                isGreaterThan = (string.CompareOrdinal(propertyOrderPair1.Name, propertyOrderPair2.Name) > 0) ? true : false;
            }
            else
            {
                isGreaterThan = (propertyOrderPair1.order > propertyOrderPair2.order);
            }

            return isGreaterThan;
        }

        /// <summary>
        /// Anything that is not a PropertyOrderPair, null included, is unequal; otherwise the ==
        /// operator decides.
        /// </summary>
        public override bool Equals(Object obj)
        {
            PropertyOrderPair propertyOrderPair = obj as PropertyOrderPair;

            // Optimization - if cast didn't work, they can't be equal.
            if (propertyOrderPair == null)
                return false;

            return this == propertyOrderPair;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    /// <summary>
    /// Base for condition rules: the rule type is fixed to Condition, and the list prefix depends
    /// on the owning macro's occurrence.
    /// </summary>
    [Serializable]
    public abstract class MacroConditionRule : MacroRule
    {
        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override RuleType RuleType
        {
            get { return RuleType.Condition; }
        }

        /// <summary>
        /// The first condition's prefix key ends with the macro's Occurrence name, so each
        /// occurrence mode has its own wording; this needs Macro to be set, which CreateRule and
        /// SetMacroRules do, and later conditions share one fixed prefix.
        /// </summary>
        public override string GetListPrefix()
        {
            string prefix;
            if (this.Order == 1)
            {
                string prefixKey = "MacroRule_Text_Prefix_Condition_1_" + this.Macro.Occurrence.ToString();
                prefix = ResourceManager.GetString(prefixKey);
            }
            else
            {
                prefix = ResourceManager.GetString("MacroRule_Text_Prefix_Condition_2");
            }

            return prefix;
        }
    }
}
