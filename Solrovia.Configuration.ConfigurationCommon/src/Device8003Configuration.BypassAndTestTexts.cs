using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using DefaultValueAttribute = System.ComponentModel.DefaultValueAttribute;

namespace Solrovia.Configuration.ConfigurationCommon
{
    public partial class Device8003Configuration : Solrovia.Core.Contracts.DeviceConfigurationBase
    {
        /// <summary>
        /// Configuration for access to guard tour
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
       [DefaultValue("Guard Tour")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string GuardTourTypeText { get; set; }

        /// <summary>
        /// Configuration for normal user
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Normal User")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string NormalUserTypeText { get; set; }

        /// <summary>
        /// Configuration for entry accepted
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("ENTRY ACCEPTED")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string EntryAcceptedText { get; set; }

        /// <summary>
        /// Configuration for no points found
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("NO POINTS FOUND")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string NoPointsFoundText { get; set; }

        /// <summary>
        /// Configuration for invalid event
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("INVALID EVENT")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string InvalidEventText { get; set; }

        /// <summary>
        /// Configuration for input
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("INPUT")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string InputText { get; set; }

        /// <summary>
        /// Configuration for keypad
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("KEYPAD")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string KeypadText { get; set; }

        /// <summary>
        /// Configuration for io
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("I/O")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string IOText { get; set; }

        /// <summary>
        /// Configuration for reader
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("READER")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string ReaderText { get; set; }

        /// <summary>
        /// Configuration for bypass input
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Bypass Input")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string BypassInputText { get; set; }

         /// <summary>
        /// Configuration for bypass output
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Bypass Output")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string BypassOutputText { get; set; }

        /// <summary>
        /// Configuration for bypass keypad
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Bypass Keypad")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string BypassKeypadText { get; set; }

        /// <summary>
        /// Configuration for bypass IO
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Bypass I/O")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string BypassIOText { get; set; }

        /// <summary>
        /// Configuration for main tamper
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Main Tamper")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string MainTamperText { get; set; }

        /// <summary>
        /// Configuration for bypass ac
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Bypass AC")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string BypassACText { get; set; }

        /// <summary>
        /// Configuration for battery
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Bypass Battery")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string BypassBatteryText { get; set; }

        /// <summary>
        /// Configuration for card reader
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Card Reader")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string CardReaderText { get; set; }

        /// <summary>
        /// Configuration for power device
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Power Device")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string PowerDeviceText { get; set; }

        /// <summary>
        /// Configuration for request ok
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Request OK")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string RequestOKText { get; set; }

        /// <summary>
        /// Configuration for point bypassed
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Point Bypassed")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string PointBypassedText { get; set; }

        /// <summary>
        /// Configuration for invalid request
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Invalid Request")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string InvalidRequestText { get; set; }

       

        /// <summary>
        /// Configuration for test day points
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("TEST DAY POINTS")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string TestDayPointsText { get; set; }

        /// <summary>
        /// Configuration for test night points
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("TEST NIGHT POINTS")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string TestNightPointsText { get; set; }

        /// <summary>
        /// Configuration for test single pt
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("TEST SINGLE POINT")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string TestSinglePointText { get; set; }

         /// <summary>
        /// Configuration for self test pts
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("SELF TEST POINTS")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string SelfTestPointsText { get; set; }

        /// <summary>
        /// Configuration for test outputs
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("TEST OUTPUTS")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string TestOutputsText { get; set; }

        /// <summary>
        /// Configuration for activate outputs
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("ACTIVATE OUTPUTS")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string ActivateOutputsText { get; set; }

        /// <summary>
        /// Configuration for all day points sealed
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("ALL DAY POINTS SEALED")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string AllDayPointsSealedText { get; set; }

        /// <summary>
        /// Configuration for all night points sealed
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("ALL NIGHT POINTS SEALED")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string AllNightPointsSealedText { get; set; }

        /// <summary>
        /// Configuration for esc to exit
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("ESC=EXIT")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string EscToExitText { get; set; }

         /// <summary>
        /// Configuration for sealed
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("SEALED")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string SealedText { get; set; }

        /// <summary>
        /// Configuration for engineer mode
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Engineer Mode")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string EngineerModeText { get; set; }

        /// <summary>
        /// Configuration for setup
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("SETUP")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string SetupText { get; set; }

        /// <summary>
        /// Configuration for time
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("TIME")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string TimeText { get; set; }

        /// <summary>
        /// Configuration for invalid datetime
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("INVALID DATETIME")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category_3001)]
        [UnisonDisplay(UnisonDisplayCategory.Defaults, UnisonDisplaySubCategory.LanguageKeypadDisplay)]
        [UnisonControlType(UnisonControlType.EncryptedString)]
        public string InvalidDateTimeText { get; set; }
    }
}
