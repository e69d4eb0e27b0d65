/*
 * Defines a macro condition rule that watches a device for a device status and a status
 * transition. It matches the door controller condition, except that its subject is a Device chosen
 * through DeviceIOOfSiteConverter and its text comes from the device condition resource.
 * ValidateData reports the same missing-subject and missing-status errors.
 */
using System;
using System.ComponentModel;
using System.Text;
using Solrovia.ApplicationServer.Common;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [Serializable]
    public class IODeviceCondition : MacroConditionRule
    {
        /// <summary>
        /// Defaults to Tamper, so a newly created rule needs only a device to pass validation.
        /// </summary>
        private DeviceStatus deviceStatus = DeviceStatus.Tamper;
    
        [LocDisplayName("MacroRule_Display_StatusCondition")]
        [LocDescription("MacroRule_Description_StatusCondition")]
        [LocCategory("MacroRule_Category_Parameters", 8)]
        [SortedProperty(8)]
        [MainProperty(true)]
        [SolroviaResourceEnum(AllowedValues = new object[] { DeviceStatus.Tamper, DeviceStatus.Offline })]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        public DeviceStatus DeviceStatus
        {
            get { return deviceStatus; }
            set { deviceStatus = value; }
        }

        /// <summary>
        /// Unlike DeviceAction, which filters devices to one hardware type with its own converter,
        /// this rule takes its device list from DeviceIOOfSiteConverter.
        /// </summary>
        [LocDisplayName("CommandManagement_Device_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Device_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject", 4)]
        [SortedProperty(4)]
        [MainProperty(true)]
        [AlveVikType(OpenAlveVikType.Device)]
        [TypeConverter(typeof(DeviceIOOfSiteConverter))]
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
            get { return OpenAlveVikType.Device; }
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

        /// <summary>
        /// Uses the same parameter order as the door controller condition, which is name, status,
        /// transition. Only the resource key differs.
        /// </summary>
        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            string name = GetObjectName();
            string transition = GetPropertyString("StatusTransition");
            string status = GetPropertyString("DeviceStatus");

            string resource = "MacroRule_Text_DeviceCondition";

            string str = GetResourceStringWithMarkupParameters(resource, startMarkup, endMarkup, new[] { name, status, transition });

            return str;
        }

        /// <summary>
        /// Returns false if the device id is 0 or the status is None, after appending one line to
        /// Macro.ErrorMessage for each failed check.
        /// </summary>
        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool result = true;

            string ruleType = GetPropertyString("RuleType");
            string order = GetPropertyString("Order");
            string objectType = GetPropertyString("AlveVikType");

            if (ObjectId == 0)
            {
                Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_ObjectIdRequired", new[] { ruleType, order, objectType }) + Environment.NewLine;
                result = false;
            }

            if (DeviceStatus == DeviceStatus.None)
            {
                Macro.ErrorMessage += ResourceManager.GetString("Macro_Error_OneStatusRequired", new[] { ruleType, order, objectType }) + Environment.NewLine;
                result = false;
            }
            return result;
        }

    }
}
