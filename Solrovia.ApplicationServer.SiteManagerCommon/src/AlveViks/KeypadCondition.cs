/*
 * Describes a macro condition on the status of one keypad, chosen by ObjectId, together with a
 * status transition. In the property grid the status is limited to Tamper or Offline.
 * GetRuleMarkup builds the display text from one resource key, and ValidateData appends errors to
 * Macro.ErrorMessage when the keypad or the status is missing.
 */
using System;
using System.ComponentModel;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class KeypadCondition : MacroConditionRule
    {
        /// <summary>
        /// Starts at Tamper so a new rule already holds a valid status; AllowedValues restricts the
        /// grid choices to Tamper and Offline.
        /// </summary>
        private DeviceStatus deviceStatus = DeviceStatus.Tamper;
        [LocDisplayName("MacroRule_Display_StatusCondition")]
        [LocDescription("MacroRule_Description_StatusCondition")]
        [LocCategory("MacroRule_Category_Parameters", 8)]
        [SortedProperty(8)]
        [MainProperty(true)]
        [SolroviaResourceEnum(AllowedValues = new object[] {
            DeviceStatus.Tamper,
            DeviceStatus.Offline })]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        public DeviceStatus DeviceStatus
        {
            get
            {
                return deviceStatus;
            }
            set
            {
                deviceStatus = value;
            }
        }

        [LocDisplayName("CommandManagement_Keypad_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Keypad_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject", 4)]
        [SortedProperty(4)]
        [MainProperty(true)]
        [AlveVikType(OpenAlveVikType.Keypad)]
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

        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override OpenAlveVikType AlveVikType
        {
            get
            {
                return OpenAlveVikType.Keypad;
            }
        }

        /// <summary>
        /// Unlike the transition in KeypadAction, no converter disables this one, so it is always
        /// editable; its resource names follow the Event pattern.
        /// </summary>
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

        
        /// <summary>
        /// The argument order (keypad name, device status, transition) must match the placeholders
        /// of the MacroRule_Text_KeypadCondition resource.
        /// </summary>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            string valueString = GetObjectName();
            string transitionString = GetPropertyString("StatusTransition");
            string deviceString = GetPropertyString("DeviceStatus");
            string commonKey = "MacroRule_Text_KeypadCondition";
            string ruleMarkup = GetResourceStringWithMarkupParameters(commonKey, startMarkup, endMarkup, valueString, deviceString, transitionString);
            return ruleMarkup;
        }

        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool valid = true;
            string ruleTypeString = GetPropertyString("RuleType");
            string orderString = GetPropertyString("Order");
            string alveVikTypeString = GetPropertyString("AlveVikType");

            // Each failed check adds its own line, so both errors can appear together, and the
            // result is false if either check fails.
            if (ObjectId == 0)
            {
                Macro.ErrorMessage += ResourceManagement.ResourceManager.GetString("Macro_Error_ObjectIdRequired",
                    ruleTypeString, orderString, alveVikTypeString) + Environment.NewLine;
                valid = false;
            }
            
            // Check if they have at least one state
            if (DeviceStatus == DeviceStatus.None)
            {
                Macro.ErrorMessage += ResourceManagement.ResourceManager.GetString("Macro_Error_OneStatusRequired",
                    ruleTypeString, orderString, alveVikTypeString) + Environment.NewLine;
                valid = false;
            }

            return valid;
        }
    }
}
