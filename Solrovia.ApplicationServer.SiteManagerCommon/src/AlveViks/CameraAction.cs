/*
 * Describes a macro action aimed at one camera object, holding its settings as properties edited
 * in a property grid, rendering them as localized rule text and checking them before use. The
 * setters cascade: switching DisabledStatus to Disabled clears every other setting, a non-None
 * StateValue clears CameraCategory, and Exit or Deactivated force an indefinite duration, which in
 * turn zeroes StateTime. The nested converters read the same instance back through the grid
 * context to enable or lock each field according to those settings, and RefreshProperties.All
 * makes the grid re-query every property after a change. StateTime is kept out of XML and is
 * carried as the string StateTimeDuration.
 */
#region Using

using System;
using System.Text;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Drawing2D;
using System.Xml;
using System.Xml.Serialization;
using Solrovia.Messaging;
using Solrovia.ApplicationServer.Common;
using Solrovia.ApplicationServer.SiteManagerCommon;
using VisualHint.SmartPropertyGrid;

#endregion

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class CameraAction : MacroActionRule
    {

        #region Properties

        #region General

        /// <summary>
        /// Redeclared only to carry grid metadata, while the value stays in the base class; the
        /// AlveVikType attribute tags the selectable objects with the camera type, and ValidateData
        /// treats 0 as no object chosen.
        /// </summary>
        [LocDisplayName("CommandManagement_Cctv_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Counter_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject", 2)]
        [SortedProperty(4)]
        [MainProperty(true)]
        [TypeConverter(typeof(AlveVikOfSiteConverter))]
        [AlveVikType(OpenAlveVikType.dvrCameraType)]
        public override long ObjectId
        {
            get { return base.ObjectId; }
            set
            {
                base.ObjectId = value;
            }
        }

        #endregion

        #region Identification

        /// <summary>
        /// Fixed to the camera type; ValidateData reads it back through GetPropertyString to fill
        /// its error messages.
        /// </summary>
        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override OpenAlveVikType AlveVikType
        {
            get { return OpenAlveVikType.dvrCameraType; }
        }

        #endregion  

        #region Enum Logic

        /// <summary>
        /// Starts as Disabled, so a new action has its dependent fields locked in the grid, and
        /// ValidateData rejects it until something is set.
        /// </summary>
        private DisabledStatus disabled = DisabledStatus.Disabled;

        [Browsable(true)]
        [LocDisplayName("MacroRule_Display_DisabledStatus")]
        [LocDescription("MacroRule_Description_DisabledStatus")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(5)]
        [MainProperty(true)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]        
        [RefreshProperties(RefreshProperties.All)]
        public DisabledStatus DisabledStatus
        {
            get { return disabled; }
            // The dependent values are reset through their setters rather than their fields so
            // that their own cascades run: setting StateDurationType to Indefinite also zeroes
            // stateTime. Without the reset, values chosen earlier would stay in GetRuleMarkup's
            // text and keep satisfying ValidateData while the grid shows them locked.
            set
            {
                disabled = value;
                if (disabled == DisabledStatus.Disabled)
                {
                    // Cleanup our invalid value
                    StateValue = StatusCondition.None ;
                    CameraCategory = CameraActionCategory.None ;
                    StateDurationType = DurationType.Indefinite;
                    CaptureEvents = false;
                    PresetPosition = 0;
                }
            }
        }  

        #endregion                   

        #region State

        private StatusCondition stateValue;

        [LocDisplayName("MacroRule_Display_StateValue")]
        [LocDescription("MacroRule_Description_StateValue")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(6)]
        [MainProperty(true)]
        [SolroviaResourceEnum(AllowedValues = new object[] { StatusCondition.None, StatusCondition.Activated, StatusCondition.Deactivated })]
        [TypeConverter(typeof(DisabledStatusDependentEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public StatusCondition StateValue
        {
            get { return stateValue; }
            set 
            { 
                stateValue = value;
                // StateValue and CameraCategory are kept exclusive: choosing a state clears the
                // category, and CameraActionDependentEnumConverter locks the category while a
                // state is set. Deactivated carries no duration, so it forces Indefinite;
                // Activated leaves the current duration type alone.
                if (stateValue != StatusCondition.None)
                {
                    // Cleanup
                    CameraCategory = CameraActionCategory.None;
                    if (stateValue == StatusCondition.Deactivated)
                        StateDurationType = DurationType.Indefinite;
                }
            }
        }

        /// <summary>
        /// The setter below does not cascade, so choosing a category leaves StateValue as it is;
        /// the exclusivity on this side exists only through the converter's lock.
        /// </summary>
        private CameraActionCategory cameraCategory;

        [LocDisplayName("MacroRule_Display_CameraCategory")]
        [LocDescription("MacroRule_Description_CameraCategory")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(7)]
        [MainProperty(true)]
        [TypeConverter(typeof(CameraActionDependentEnumConverter))]
        [SolroviaResourceEnum("Macro_Enum_CameraActionCategory_{0}")]
        [RefreshProperties(RefreshProperties.All)]
        public CameraActionCategory CameraCategory
        {
            get { return cameraCategory; }
            set { cameraCategory = value; }
        }
        /// <summary>
        /// Defaults to Enter, the only transition for which GetRuleMarkup prints a duration and
        /// StateDurationTypeEnumConverter enables the duration type.
        /// </summary>
        private StatusConditionTransition statusTransition = StatusConditionTransition.Enter;

        [LocDisplayName("MacroRule_Display_Mode_StatusTransition")]
        [LocDescription("MacroRule_Description_Mode_StatusTransition")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(8)]
        [MainProperty(true)]
        [PropertyFeel("radiobutton")]
        [PropertyLook(typeof(PropertyRadioButtonLook))]
        [SolroviaResourceEnum("{1}_Mode_{0}")]
        [TypeConverter(typeof(StatusConditionTransitionDependentEnumConverter))]
        [PropertyHeightMultiplier(2)]
        [RefreshProperties(RefreshProperties.All)]
        public StatusConditionTransition StatusTransition
        {
            get { return statusTransition; }
            set
            {
                statusTransition = value;
                // Exit drops any timed duration; Enter keeps whatever duration type is already
                // set.
                if (statusTransition == StatusConditionTransition.Exit)
                {
                    StateDurationType = DurationType.Indefinite;
                }
            }
        }

        #endregion

        #region Duration

        private DurationType stateDurationType;

        [LocDisplayName("MacroRule_Display_ActivationDurationType")]
        [LocDescription("MacroRule_Description_ActivationDurationType")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [SortedProperty(9)]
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
                // The field is written directly; choosing TimeSpan keeps whatever time was already
                // stored.
                if (stateDurationType == DurationType.Indefinite)
                    stateTime = TimeSpan.Zero;
            }
        }

        /// <summary>
        /// Shared by StateTime and StateTimeDuration, which both read and write this field.
        /// </summary>
        private TimeSpan stateTime = TimeSpan.Zero;
        [LocDisplayName("MacroRule_Display_ActivationTime")]
        [LocDescription("MacroRule_Description_ActivationTime")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [SortedProperty(10)]
        [MainProperty(true)]
        [TypeConverter(typeof(StateTimeConverter))]        
        [PropertyValidator(typeof(PropertyValidatorMacroEventTime))]
        [XmlIgnore]
        public TimeSpan StateTime
        {
            get { return stateTime; }
            set { stateTime = value; }
        }

        #region Class StateTimeConverter
        /// <summary>
        /// Refuses conversion from typed text unless the owning action uses DurationType.TimeSpan,
        /// so no time can be entered while the duration is indefinite; an instance that is not a
        /// CameraAction also gets false.
        /// </summary>
        private class StateTimeConverter : TimeSpanConverter
        {
            #region Enable-Disable - Check DurationType
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                CameraAction action = context.Instance as CameraAction;
                if (action != null)
                {
                    if (action.StateDurationType == DurationType.TimeSpan)
                    {
                        return base.CanConvertFrom(context, sourceType);
                    }
                }
                return false;
            }
            #endregion
        }

        #endregion End Class StateTimeConverter

        #endregion

        #region Misc

        /// <summary>
        /// Locked by DisabledStatusDependentBoolConverter while disabled; a true value adds the
        /// capture clause to the rule text and is enough on its own to pass ValidateData's
        /// at-least-one check.
        /// </summary>
        [ReadOnly(false)]
        [LocDisplayName("MacroRule_Display_CaptureEvents")]
        [LocDescription("MacroRule_Description_CaptureEvents")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [SortedProperty(11)]
        [MainProperty(false)]
        [TypeConverter(typeof(DisabledStatusDependentBoolConverter))]
        public bool CaptureEvents { get; set; }

        /// <summary>
        /// GetRuleMarkup prints only positive values; ValidateData counts 0 as unset, and 0 is the
        /// value disabling resets it to.
        /// </summary>
        [LocDisplayName("MacroRule_Display_PresetPosition")]
        [LocDescription("MacroRule_Description_PresetPosition")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [SortedProperty(12)]
        [MainProperty(false)]
        [TypeConverter(typeof(DisabledStatusDependentInt32Converter))]
        public int PresetPosition { get; set; }

        #endregion        

        #region Non Visual 

        /// <summary>
        /// Carries StateTime through XML serialization, since StateTime is XmlIgnore; XmlConvert
        /// uses the ISO 8601 duration form, so 90 seconds becomes "PT1M30S", and parsing a
        /// malformed string throws FormatException.
        /// </summary>
        [Browsable(false)]
        public string StateTimeDuration
        {
            get { return XmlConvert.ToString(stateTime); }
            set { stateTime = XmlConvert.ToTimeSpan(value); }
        }

        #endregion

        #endregion        

        #region Rule Public Methods

        #region GetRuleMarkup
        /// <summary>
        /// Builds the rule text from resource strings: the start clause names the camera, then each
        /// part that is set is appended in a fixed order, with the Extra separator placed before a
        /// part only when an earlier optional part was written. For example, an enabled status,
        /// category WriteToDisk on Enter, CaptureEvents on and PresetPosition 3 give start, status,
        /// Extra, category, duration, Extra, capture, Extra, preset. startMarkup and endMarkup are
        /// passed to each resource lookup.
        /// </summary>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        { 
            StringBuilder rm = new StringBuilder();
            // Becomes true once any optional clause has been written; the start clause does not
            // count, so no separator follows it.
            Boolean extra = false;
            string rmResTemp;

            string objectName = GetObjectName();
            string rmResName = "MacroRule_Text_CameraAction_Start";
            string rmResString = MacroRule.GetResourceStringWithMarkupParameters(rmResName, startMarkup, endMarkup, objectName);         
            rm.Append(rmResString);

            if (DisabledStatus != DisabledStatus.Disabled)
            {
                rmResName = "MacroRule_Text_CameraAction_DisabledStatus";
                string disabledStatus = GetPropertyString("DisabledStatus");
                rmResString = MacroRule.GetResourceStringWithMarkupParameters(rmResName, startMarkup, endMarkup, disabledStatus);
                rm.Append(rmResString);
                extra = true;
            }

            #region StateValue
            if (StateValue != StatusCondition.None)
            {
                if (extra)
                    addExtra(rm, startMarkup, endMarkup);
                rmResName = "MacroRule_Text_CameraAction_StateValue";
                string stateMessage = GetPropertyString("StateValue");
                rmResString = MacroRule.GetResourceStringWithMarkupParameters(rmResName, startMarkup, endMarkup, stateMessage);
                rm.Append(rmResString);
                extra = true;
            }                       
            #endregion

            #region CameraCategory
            if (CameraCategory != CameraActionCategory.None)
            {
                if (extra)
                    addExtra(rm, startMarkup, endMarkup);
                rmResName = "MacroRule_Text_CameraAction_Category";
                string cCatMessage = GetPropertyString("CameraCategory");
                rmResTemp = GetPropertyString("StatusTransition");
                rmResString = MacroRule.GetResourceStringWithMarkupParameters(rmResName, startMarkup, endMarkup, cCatMessage, rmResTemp);
                rm.Append(rmResString);

                // The duration is spelled out only for LocalOutput or WriteToDisk on Enter, the
                // same case in which StateDurationTypeEnumConverter enables the duration type for
                // a category.
                if ((CameraCategory == CameraActionCategory.LocalOutput || CameraCategory == CameraActionCategory.WriteToDisk)
                    && StatusTransition == StatusConditionTransition.Enter)
                {
                    rmResTemp = GetPropertyString("StateTime");
                    rmResName = "MacroRule_Text_CameraAction_Duration";
                    rmResString = MacroRule.GetResourceStringWithMarkupParameters(rmResName, startMarkup, endMarkup, rmResTemp);
                    rm.Append(rmResString);
                }
                extra = true;
            }
            #endregion

            #region CaptureEvents
            if (CaptureEvents)
            {
                if (extra)
                    addExtra(rm, startMarkup, endMarkup);
                rmResName = "MacroRule_Text_CameraAction_CaptureEvents";
                // The capture clause has no value to fill in, so null is passed as its parameter.
                rmResString = MacroRule.GetResourceStringWithMarkupParameters(rmResName, startMarkup, endMarkup, (string)null);
                rm.Append(rmResString);
                extra = true;
            }
            #endregion

            #region PresetPosition
            // This is the final clause, so extra is not updated after it.
            if (PresetPosition > 0)
            {
                if (extra)
                    addExtra(rm, startMarkup, endMarkup);
                rmResName = "MacroRule_Text_CameraAction_PresetPosition";
                string pPos = GetPropertyString("PresetPosition");
                rmResString = MacroRule.GetResourceStringWithMarkupParameters(rmResName, startMarkup, endMarkup, pPos);
                rm.Append(rmResString);
            }
            #endregion          

            return rm.ToString();
        } 
        #endregion

        #region ValidateData
        /// <summary>
        /// dataBad starts true and becomes false only on an error, so the method returns true for a
        /// usable rule. Each failed check appends one localized line to Macro.ErrorMessage, so a
        /// missing object and empty settings are both reported in one call.
        /// </summary>
        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool dataBad = true;

            // These three strings fill the placeholders of both error messages.
            string dataType = GetPropertyString("RuleType");
            string dataOrder = GetPropertyString("Order");
            string dataObject = GetPropertyString("AlveVikType");

            if (ObjectId == 0)
            { // No Object
                Macro.ErrorMessage += Solrovia.ResourceManagement.ResourceManager.GetString("Macro_Error_ObjectIdRequired", dataType, dataOrder, dataObject) + Environment.NewLine;
                dataBad = false;
            }

            // Atleast 1 of the fields must be set
            if (DisabledStatus == DisabledStatus.Disabled 
                && StateValue == StatusCondition.None 
                && CameraCategory == CameraActionCategory.None
                && !CaptureEvents
                && PresetPosition == 0)
            {
                // Reached for a freshly created action and for one just switched to Disabled,
                // since that setter clears the other four settings.
                Macro.ErrorMessage += Solrovia.ResourceManagement.ResourceManager.GetString("Macro_Error_OneStateRequired", dataType, dataOrder, dataObject) + Environment.NewLine;
                dataBad = false;
            } 

            return dataBad;
        }
        #endregion

        #endregion

        #region Rule Protected / Private Methods

        #region Extra
        /// <summary>
        /// Appends the separator clause between two optional parts; it uses only its arguments, so
        /// it is static.
        /// </summary>
        private static void addExtra(StringBuilder text, string startMarkup, string endMarkup)
        {
            string rmResName = "MacroRule_Text_Extra";
            string rmRes = MacroRule.GetResourceStringWithMarkupParameters(rmResName, startMarkup, endMarkup, (string)null);
            text.Append(rmRes);
        } 
		#endregion

        #endregion

        #region Class DisabledStatusDependentEnumConverter
        /// <summary>
        /// Greys out StateValue in the grid while the action is Disabled; an instance that is not a
        /// CameraAction is always disabled.
        /// </summary>
        private class DisabledStatusDependentEnumConverter : SolroviaResourceEnumConverter
        {
            public DisabledStatusDependentEnumConverter(Type type) : base(type)
            { }
            
            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                CameraAction action = context.Instance as CameraAction;
                if (action != null)
                    return (action.DisabledStatus != DisabledStatus.Disabled);
                else
                    return false;
            }
        } 
		#endregion

        #region Class DisabledStatusDependentBoolConverter
       
        /// <summary>
        /// Locks CaptureEvents while the action is Disabled. GetStandardValuesSupported both
        /// reports the result and, as a side effect, tells TypeConverterUtilities to disable the
        /// check box, so the lock follows each grid query; CanConvertFrom reuses it so typed values
        /// are refused under the same condition.
        /// </summary>
        private class DisabledStatusDependentBoolConverter : NoTextBooleanConverter
         {

            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                bool enable = false;
                CameraAction action = context.Instance as CameraAction;
                if (action != null)
                {
                    enable = action.DisabledStatus != DisabledStatus.Disabled;
                }
                TypeConverterUtilities.DisableCheckBox(context.PropertyDescriptor, !enable);

                return enable;
            }

            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                return GetStandardValuesSupported(context);
            }
        } 
		#endregion

        #region Class DisabledStatusDependentInt32Converter

        /// <summary>
        /// Refuses typed PresetPosition values while the action is Disabled or when the instance is
        /// not a CameraAction.
        /// </summary>
        private class DisabledStatusDependentInt32Converter : Int32Converter
        {

            #region Enable-Disable - Check DisabledStatus
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                CameraAction action = context.Instance as CameraAction;
                if (action != null)
                    return (action.DisabledStatus != DisabledStatus.Disabled);
                else
                    return false;
            }
            #endregion
        } 
		#endregion

        #region Class StatusConditionTransitionDependentEnumConverter
        /// <summary>
        /// StatusTransition applies only to a category, so its radio buttons are enabled only when
        /// CameraCategory is not None.
        /// </summary>
        private class StatusConditionTransitionDependentEnumConverter : SolroviaResourceEnumConverter
        {
            public StatusConditionTransitionDependentEnumConverter(Type type) : base(type)
            { }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                CameraAction action = context.Instance as CameraAction;
                if (action != null)
                {
                    bool enable = action.CameraCategory != CameraActionCategory.None;
                    return enable;
                }
                else
                    return false;
            }
        } 
		#endregion

        #region Class CameraActionDependentEnumConverter
        /// <summary>
        /// Enables CameraCategory only when the action is not Disabled and no StateValue is chosen,
        /// which matches the StateValue setter that clears the category.
        /// </summary>
        private class CameraActionDependentEnumConverter : SolroviaResourceEnumConverter
        {
            public CameraActionDependentEnumConverter(Type type) : base(type)
            { }

            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                CameraAction action = context.Instance as CameraAction;
                if (action != null)
                {
                    bool enable = action.DisabledStatus != DisabledStatus.Disabled && action.StateValue == StatusCondition.None;
                    return enable;
                }
                else
                    return false;
            }
        } 
		#endregion       

        #region Class StateDurationTypeEnumConverter
        /// <summary>
        /// Enables the duration type in two cases: LocalOutput or WriteToDisk on Enter, or an
        /// Activated state. For example, category None with state Activated gives true, and
        /// WriteToDisk on Exit with state None gives false.
        /// </summary>
        private class StateDurationTypeEnumConverter : SolroviaResourceEnumConverter
        {
            public StateDurationTypeEnumConverter(Type type) : base(type)
            { }
            
            public override bool IsEnabled(ITypeDescriptorContext context)
            {
                CameraAction action = context.Instance as CameraAction;
                if (action != null)
                {
                    if (((action.CameraCategory == CameraActionCategory.LocalOutput) || (action.CameraCategory == CameraActionCategory.WriteToDisk))
                        && (action.StatusTransition == StatusConditionTransition.Enter)
                        )
                        return true;
                    else if (action.StateValue == StatusCondition.Activated)
                        return true;
                }
                return false;
            }
        } 
		#endregion
    }
}
