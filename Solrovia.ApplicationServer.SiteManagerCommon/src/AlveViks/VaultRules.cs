using System;
using System.ComponentModel;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using Solrovia.ApplicationServer.Common;
using Solrovia.Attributes;
using Solrovia.Messaging;
using Solrovia.ResourceManagement;
using VisualHint.SmartPropertyGrid;

namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Macro condition on the status of one vault, or of any vault of the site.
    /// </summary>
    [Serializable]
    public class VaultCondition : MacroConditionRule
    {
        private bool anyVault;

        /// <summary>
        /// Starts on DoorOpen, the first status offered, so a new rule passes the status check.
        /// </summary>
        private VaultStatus vaultStatus = VaultStatus.DoorOpen;

        [LocDisplayName("MacroRule_Display_StatusCondition")]
        [LocDescription("MacroRule_Description_StatusCondition")]
        [LocCategory("MacroRule_Category_Parameters", 8)]
        [SortedProperty(8)]
        [MainProperty(true)]
        [SolroviaResourceEnum(
           "Macro_Enum_VaultStatus_{0}",
           AllowedValues = new object[]
             { VaultStatus.DoorOpen,
               VaultStatus.SeismicAlarm,
               VaultStatus.Unlocked,
               VaultStatus.Tamper,
               VaultStatus.Offline,
               VaultStatus.DoorAlarm,
               VaultStatus.WaitingTime })]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        public VaultStatus VaultStatus
        {
            get { return vaultStatus; }
            set { vaultStatus = value; }
        }

        [LocDisplayName("CommandManagement_Vault_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Vault_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject", 4)]
        [SortedProperty(4)]
        [AlveVikType(OpenAlveVikType.Vault)]
        [MainProperty(true)]
        [TypeConverter(typeof(AnyVaultDependentConverter))]
        public override long ObjectId
        {
            get { return base.ObjectId; }
            set { base.ObjectId = value; }
        }

        [LocDisplayName("MacroRule_Display_AnyVault")]
        [LocCategory("MacroRule_Category_Subject", 4)]
        [SortedProperty(5)]
        [RefreshProperties(RefreshProperties.All)]
        public bool AnyVault
        {
            get { return anyVault; }
            // "Any vault" clears the chosen vault, so the two never both hold a value.
            set
            {
                anyVault = value;
                if (anyVault)
                    ObjectId = 0;
            }
        }

        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override OpenAlveVikType AlveVikType
        {
            get { return OpenAlveVikType.Vault; }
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

        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            string objectName = GetObjectName();
            string statusTransition = GetPropertyString("StatusTransition");
            string status = GetPropertyString("VaultStatus");
            return MacroRule.GetResourceStringWithMarkupParameters(
                "MacroRule_Text_VaultCondition", startMarkup, endMarkup, objectName, status, statusTransition);
        }

        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool ok = true;

            string ruleType = GetPropertyString("RuleType");
            string order = GetPropertyString("Order");
            string objectType = GetPropertyString("AlveVikType");

            if (ObjectId == 0 && !AnyVault)
            {
                Macro.ErrorMessage +=
                    ResourceManager.GetString("Macro_Error_ObjectIdRequired", ruleType, order, objectType) + Environment.NewLine;
                ok = false;
            }

            if (VaultStatus == VaultStatus.None)
            {
                Macro.ErrorMessage +=
                    ResourceManager.GetString("Macro_Error_OneStatusRequired", ruleType, order, objectType) + Environment.NewLine;
                ok = false;
            }

            return ok;
        }

        /// <summary>
        /// Makes the vault list unavailable while AnyVault is on.
        /// </summary>
        private class AnyVaultDependentConverter : AlveVikOfSiteConverter
        {
            public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
            {
                VaultCondition condition = context.Instance as VaultCondition;
                return condition == null || !condition.AnyVault;
            }

            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                return GetStandardValuesSupported(context);
            }
        }
    }

    /// <summary>
    /// Macro action on one vault, or on all vaults of the site: starts or ends its wait time,
    /// interlock or timer, for a time or until cancelled.
    /// </summary>
    [Serializable]
    public class VaultAction : MacroActionRule
    {
        private bool allVaults;
        private DurationType stateDurationType;
        private TimeSpan stateTime;

        [LocDisplayName("CommandManagement_Vault_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Vault_ObjectId_Description")]
        [LocCategory("MacroRule_Category_Subject", 2)]
        [SortedProperty(4)]
        [AlveVikType(OpenAlveVikType.Vault)]
        [MainProperty(true)]
        [TypeConverter(typeof(AlveVikOfSiteConverter))]
        public override long ObjectId
        {
            get { return base.ObjectId; }
            set { base.ObjectId = value; }
        }

        [LocDisplayName("MacroRule_Display_AllVaults")]
        [LocCategory("MacroRule_Category_Subject", 2)]
        [SortedProperty(5)]
        [RefreshProperties(RefreshProperties.All)]
        public bool AllVaults
        {
            get { return allVaults; }
            set
            {
                allVaults = value;
                if (allVaults)
                    ObjectId = 0;
            }
        }

        [LocDisplayName("MacroRule_Display_AlveVikType")]
        [LocDescription("MacroRule_Description_AlveVikType")]
        [LocCategory("AlveVik_Category_Identification")]
        public override OpenAlveVikType AlveVikType
        {
            get { return OpenAlveVikType.Vault; }
        }

        [LocDisplayName("MacroRule_Display_VaultCategory")]
        [LocDescription("MacroRule_Description_VaultCategory")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(6)]
        [MainProperty(true)]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [SolroviaResourceEnum("Macro_Enum_VaultActionCategory_{0}")]
        [RefreshProperties(RefreshProperties.All)]
        public VaultActionCategory VaultCategory { get; set; }

        [LocDisplayName("MacroRule_Display_Mode_StatusTransition")]
        [LocDescription("MacroRule_Description_Mode_StatusTransition")]
        [LocCategory("MacroRule_Category_Parameters", 3)]
        [SortedProperty(7)]
        [MainProperty(true)]
        [PropertyFeel("radiobutton")]
        [PropertyLook(typeof(PropertyRadioButtonLook))]
        [PropertyHeightMultiplier(2)]
        [SolroviaResourceEnum("{1}_Mode_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        [RefreshProperties(RefreshProperties.All)]
        public StatusConditionTransition StatusTransition { get; set; }

        [LocDisplayName("MacroRule_Display_ActivationDurationType")]
        [LocDescription("MacroRule_Description_ActivationDurationType")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [SortedProperty(8)]
        [MainProperty(true)]
        [SolroviaResourceEnum("Display_DurationType_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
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

        [LocDisplayName("MacroRule_Display_ActivationTime")]
        [LocDescription("MacroRule_Description_ActivationTime")]
        [LocCategory("AlveVik_Category_Miscellaneous", 4)]
        [SortedProperty(9)]
        [MainProperty(true)]
        [PropertyValidator(typeof(PropertyValidatorMacroEventTime))]
        [XmlIgnore]
        public TimeSpan StateTime
        {
            get { return stateTime; }
            set { stateTime = value; }
        }

        [Browsable(false)]
        public string StateTimeDuration
        {
            get { return XmlConvert.ToString(stateTime); }
            set { stateTime = XmlConvert.ToTimeSpan(value); }
        }

        public override string GetRuleMarkup(string startMarkup, string endMarkup)
        {
            StringBuilder text = new StringBuilder();
            text.Append(MacroRule.GetResourceStringWithMarkupParameters(
                "MacroRule_Text_VaultAction_Start", startMarkup, endMarkup, GetObjectName()));

            if (VaultCategory != VaultActionCategory.None)
            {
                text.Append(MacroRule.GetResourceStringWithMarkupParameters(
                    "MacroRule_Text_VaultAction_Category", startMarkup, endMarkup,
                    GetPropertyString("VaultCategory"), GetPropertyString("StatusTransition")));

                if (StateDurationType == DurationType.TimeSpan)
                {
                    text.Append(" ");
                    text.Append(MacroRule.GetResourceStringWithMarkupParameters(
                        "MacroRule_Text_VaultAction_Duration", startMarkup, endMarkup, GetPropertyString("StateTime")));
                }
            }

            return text.ToString();
        }

        public override bool ValidateData(MacroRuleCollection rules)
        {
            bool ok = true;

            string ruleType = GetPropertyString("RuleType");
            string order = GetPropertyString("Order");
            string objectType = GetPropertyString("AlveVikType");

            if (ObjectId == 0 && !AllVaults)
            {
                Macro.ErrorMessage +=
                    ResourceManager.GetString("Macro_Error_ObjectIdRequired", ruleType, order, objectType) + Environment.NewLine;
                ok = false;
            }

            if (VaultCategory == VaultActionCategory.None)
            {
                Macro.ErrorMessage +=
                    ResourceManager.GetString("Macro_Error_OneStateRequired", ruleType, order, objectType) + Environment.NewLine;
                ok = false;
            }

            return ok;
        }
    }
}
