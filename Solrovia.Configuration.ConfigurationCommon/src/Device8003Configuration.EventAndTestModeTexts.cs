using PlatformNode = Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory;
using Solrovia.Core.Attributes;
using System.ComponentModel;
using Solrovia.Core.Contracts;
using Solrovia.Core;
using CommonInputType = Solrovia.Configuration.ConfigurationCommon.InputType;

namespace Solrovia.Configuration.ConfigurationCommon
{
    public partial class Device8003Configuration
        : DeviceConfigurationBase
    {
        #region Unison Text Conversion

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("RANGE")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string RangeReductionEventText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("TROUBLE")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string TroubleEventText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("ACTIVE")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string ActiveEventText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("TAMPER")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string TamperEventText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("OFFLINE")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string OfflineEventText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("OFFLINE CONNECTION")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string OfflineToFrontEndEventText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("AC FAIL")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string ACFailEventText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("HIGH")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string HighEventText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("LOW")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string LowEventText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("BATT PRE-WARN TIME")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string BatteryPreWarningTimeEventText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("BATT CHARGER FAIL")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string BatteryChargerFailEventText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("BATT FAIL")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string BatteryFailEventText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("FUSE FAIL")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string FuseFailEventText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("TEMP FAIL")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string TemperatureFailEventText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("INT BATT FAIL")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string InternalBatteryFailEventText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("SIGNAL TROUBLE")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string SignalFailEventText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("ENGINEER")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string EngineerText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("REQUEST CONFIG")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string EngineerRequestConfigurationText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("THE KEYPAD WILL RESTART AFTER CONFIGURATION DOWNLOAD.")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string EngineerRequestConfigurationAcceptText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("LATCHED")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string LatchedEventText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("SUSPECT")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string SuspectLatchedText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("CONFIG")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string ConfiguredToBeLatchedText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("TEST MODE")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string TestModeText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("ENTER DURATION")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string EnterTestModeDurationText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("NOT IN RANGE")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string RetryTestModeDurationText { get; set; }


        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("MINUTE")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string TestModeDurationUnitText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("ENTER TEST MODE")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string EnterTestModeText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("FAILED TO ENTER TEST MODE. NO DISARMED AREA CAN BE PUT IN TEST MODE.")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string FailedToEnterTestModeText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("EXIT TEST MODE")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string ExitTestModeText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("TEST")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string TestText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("TESTED")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string TestedText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("UNTESTED")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string UntestedText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("POINTS")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string PointsText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("POINT")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string PointText { get; set; }

        /// <summary>
        /// Set an event text
        /// </summary>
        [HidePropertyAttribute(true)]
        [CategoryAttribute("KeypadLanguage")]
        [DefaultValueAttribute("OUTPUTS")]
        [ControllerConfigurationManagerAttribute(PlatformNode.LiveResourceLanguage)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.LanguageTables, UnisonDisplaySubCategory.TReaderMessageTable)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.TReaderMessageTable)]
        public string OutputsText { get; set; }
        #endregion Unison Text Conversion
    }
}
