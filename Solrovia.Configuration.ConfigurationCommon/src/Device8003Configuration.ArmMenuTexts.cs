/*
 * Adds to the partial Device8003Configuration class, which derives from DeviceConfigurationBase,
 * 34 public read-write string properties that hold keypad-language texts: short labels, longer
 * prompts, result messages, object prefixes and event names. Every property is an auto-implemented
 * string with the same six attributes, and only the DefaultValue literal differs between them. So
 * all of them land in the KeyPadLanguage category of the controller configuration manager and the
 * Controller/KeypadLanguage Unison display, are edited as a string text box, and carry
 * HideProperty(true). There is no logic, validation or shared state here, and the properties can
 * be set in any order. DefaultValueAttribute is metadata only and nothing here assigns it, so each
 * property stays null until some code sets it.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// C8003 Configuration object
    /// </summary>
    public partial class Device8003Configuration : DeviceConfigurationBase
    {
        #region public Keypad Language Configuration Properties

        #region public string IsolateText
        /// <summary>
        /// The short default "ISO" is three letters. Don't confuse this property with IsolatedText
        /// further down, whose default is "ISOLATED". Each literal stands alone, so changing one
        /// leaves the other untouched. The fully qualified Category attribute picks the
        /// Solrovia.Core.Attributes type rather than System.ComponentModel's CategoryAttribute,
        /// which the using directive also brings into scope.
        /// </summary>
        [System.ComponentModel.DefaultValue("ISO")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string IsolateText { get; set; }
        #endregion
        #region public string DeisolateText
        /// <summary>
        /// Counterpart of IsolateText. Its five-character default "DEISO" is a separate literal and
        /// is not built from the "ISO" default, so editing IsolateText's default does not change
        /// this one.
        /// </summary>
        [System.ComponentModel.DefaultValue("DEISO")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string DeisolateText { get; set; }
        #endregion
        #region public string NoIsolatedInputsText
        /// <summary>
        /// Twelve characters, two of them spaces. It repeats the ISO abbreviation as its own
        /// literal, so a language that renames ISO in IsolateText has to change this value as well
        /// to stay consistent.
        /// </summary>
        [System.ComponentModel.DefaultValue("NO ISO INPUT")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string NoIsolatedInputsText { get; set; }
        #endregion
        #region public string IsolatedText
        /// <summary>
        /// Past-tense partner of IsolateText, with eight characters against three. The two are
        /// plain strings with no link between them, so setting one leaves the other at whatever
        /// value it already had.
        /// </summary>
        [System.ComponentModel.DefaultValue("ISOLATED")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string IsolatedText { get; set; }
        #endregion
        #region public string DeisolatedText
        /// <summary>
        /// Ten-character past-tense form that pairs with IsolatedText, while DeisolateText holds
        /// the short form. Of the five texts here that contain ISO, only NoIsolatedInputsText
        /// contains spaces.
        /// </summary>
        [System.ComponentModel.DefaultValue("DEISOLATED")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string DeisolatedText { get; set; }
        #endregion
        #region public string DisarmText
        /// <summary>
        /// Six-letter label, separate from DisarmAlarmSystemText, which holds the longer sentence
        /// form with a period. The two defaults share no string, so each one is set on its own.
        /// </summary>
        [System.ComponentModel.DefaultValue("DISARM")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string DisarmText { get; set; }
        #endregion
        #region public string HelpText
        /// <summary>
        /// Four letters with no trailing period, like the other one-word labels before it. An
        /// auto-property setter performs no check, so any string is accepted here, including null,
        /// empty or lower case.
        /// </summary>
        [System.ComponentModel.DefaultValue("HELP")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string HelpText { get; set; }
        #endregion
        #region public string LogOffText
        /// <summary>
        /// Eight characters, counting the space and the trailing period. This is the first of
        /// seventeen consecutive defaults, ending at OutsideHoursText, that finish with a period.
        /// The labels before it and the prefixes after it have none.
        /// </summary>
        [System.ComponentModel.DefaultValue("LOG OFF.")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string LogOffText { get; set; }
        #endregion
        #region public string ConfirmText
        /// <summary>
        /// Fourteen characters. The slash joins two words inside one literal, and nothing in this
        /// class splits it, so a reader gets back the whole string with the slash included.
        /// </summary>
        [System.ComponentModel.DefaultValue("CONFIRM/ENTER.")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string ConfirmText { get; set; }
        #endregion
        #region public string FunctionOnOffOrExitText
        /// <summary>
        /// At 36 characters, this default puts a space after each slash, unlike the value of
        /// ConfirmText. No length or format check runs when it is set, so a replacement of any
        /// length is stored as given.
        /// </summary>
        [System.ComponentModel.DefaultValue("FUNCTION ON/ OFF OR EXIT/ BACKSPACE.")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string FunctionOnOffOrExitText { get; set; }
        #endregion
        #region public string ViewOptionsOrListItemsText
        /// <summary>
        /// Twenty-seven characters. The wording overlaps PreviousListItemText and NextListItemText,
        /// but each of the three is an independent property with its own default, and none is
        /// derived from another.
        /// </summary>
        [System.ComponentModel.DefaultValue("VIEW OPTIONS OR LIST ITEMS.")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string ViewOptionsOrListItemsText { get; set; }
        #endregion
        #region public string ArmAlarmSystemText
        /// <summary>
        /// Seventeen characters. The default of DisarmAlarmSystemText is this literal with DIS
        /// added at the front, giving 20 characters, yet the two are stored separately and must be
        /// edited separately.
        /// </summary>
        [System.ComponentModel.DefaultValue("ARM ALARM SYSTEM.")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string ArmAlarmSystemText { get; set; }
        #endregion
        #region public string DisarmAlarmSystemText
        /// <summary>
        /// Three characters longer than ArmAlarmSystemText because of the added DIS. This sentence
        /// form sits beside the one-word DisarmText, and the two values are held independently.
        /// </summary>
        [System.ComponentModel.DefaultValue("DISARM ALARM SYSTEM.")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string DisarmAlarmSystemText { get; set; }
        #endregion
        #region public string ShowNextTextPress0ToScrollForwardText
        /// <summary>
        /// At 42 characters, this is the second-longest default in the class. The digit 0 appears
        /// in both the property name and the text, but nothing here ties them together, so editing
        /// the text does not rename the property.
        /// </summary>
        [System.ComponentModel.DefaultValue("SHOW NEXT TEXT. PRESS 0 TO SCROLL FORWARD.")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string ShowNextTextPress0ToScrollForwardText { get; set; }
        #endregion
        #region public string ShowPreviousTextPress8ToScrollBackText
        /// <summary>
        /// The longest default here, at 43 characters. It is one more than the forward text because
        /// PREVIOUS adds four letters over NEXT and BACK. is three shorter than FORWARD. (42 + 4 −
        /// 3 = 43). The 8 in the name and the 8 in the text are separate spellings.
        /// </summary>
        [System.ComponentModel.DefaultValue("SHOW PREVIOUS TEXT. PRESS 8 TO SCROLL BACK.")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string ShowPreviousTextPress8ToScrollBackText { get; set; }
        #endregion
        #region public string PreviousListItemText
        /// <summary>
        /// Nineteen characters, four more than NextListItemText, because PREVIOUS replaces NEXT.
        /// The shared "LIST ITEM." tail is repeated in each literal rather than stored once.
        /// </summary>
        [System.ComponentModel.DefaultValue("PREVIOUS LIST ITEM.")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string PreviousListItemText { get; set; }
        #endregion
        #region public string NextListItemText
        /// <summary>
        /// Fifteen characters. It pairs with PreviousListItemText, but neither value is derived
        /// from the other or from ViewOptionsOrListItemsText, so each must be changed on its own.
        /// </summary>
        [System.ComponentModel.DefaultValue("NEXT LIST ITEM.")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string NextListItemText { get; set; }
        #endregion
        #region public string SelectAreaToArmDisarmByAreaIdText
        /// <summary>
        /// Thirty-seven characters. Like SelectAllAreasToArmDisarmText, it keeps the slash-joined
        /// ARM/DISARM inside one literal, so a replacement supplies the whole sentence rather than
        /// two separate verbs.
        /// </summary>
        [System.ComponentModel.DefaultValue("SELECT AREA TO ARM/DISARM BY AREA ID.")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string SelectAreaToArmDisarmByAreaIdText { get; set; }
        #endregion
        #region public string SelectAllAreasToArmDisarmText
        /// <summary>
        /// Thirty-one characters, six fewer than SelectAreaToArmDisarmByAreaIdText. The two are
        /// independent strings even though their wording overlaps.
        /// </summary>
        [System.ComponentModel.DefaultValue("SELECT ALL AREAS TO ARM/DISARM.")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string SelectAllAreasToArmDisarmText { get; set; }
        #endregion
        #region public string EnterIdPinDigitsOrAreaNumberText
        /// <summary>
        /// Forty characters with two slashes. The property name covers ID, PIN digits and area
        /// number but not the "OR TEXT" ending that the default carries, so the name does not fully
        /// describe the value.
        /// </summary>
        [System.ComponentModel.DefaultValue("ENTER ID/PIN DIGITS/AREA NUMBER OR TEXT.")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string EnterIdPinDigitsOrAreaNumberText { get; set; }
        #endregion
        #region public string ControllerOfflineText
        /// <summary>
        /// Also 40 characters, tied with EnterIdPinDigitsOrAreaNumberText. The property name leaves
        /// out the monitoring-center part that the default spells out in full.
        /// </summary>
        [System.ComponentModel.DefaultValue("CONTROLLER OFFLINE TO MONITORING CENTER.")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string ControllerOfflineText { get; set; }
        #endregion
        #region public string AccessDeniedText
        /// <summary>
        /// Fourteen characters, the same length as ConfirmText and OutsideHoursText. It is one of
        /// three result-style messages, with PartialSuccessText and OutsideHoursText, each an
        /// independent string ending in a period.
        /// </summary>
        [System.ComponentModel.DefaultValue("ACCESS DENIED.")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string AccessDeniedText { get; set; }
        #endregion
        #region public string PartialSuccessText
        /// <summary>
        /// Sixteen characters, with one space and a trailing period. Nothing relates it to
        /// AccessDeniedText or OutsideHoursText, so each of these messages can be changed without
        /// affecting the others.
        /// </summary>
        [System.ComponentModel.DefaultValue("PARTIAL SUCCESS.")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string PartialSuccessText { get; set; }
        #endregion
        #region public string OutsideHoursText
        /// <summary>
        /// Fourteen characters. It is the last of the seventeen period-terminated defaults, and the
        /// prefix texts that follow it are one or two letters long with no punctuation.
        /// </summary>
        [System.ComponentModel.DefaultValue("OUTSIDE HOURS.")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string OutsideHoursText { get; set; }
        #endregion
        #region public string InputPrefixText
        /// <summary>
        /// Single-letter default. The six prefix defaults (I, O, EC, D, R and V) all differ from
        /// one another, but nothing in this class checks that they stay distinct once edited.
        /// </summary>
        [System.ComponentModel.DefaultValue("I")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string InputPrefixText { get; set; }
        #endregion
        #region public string OutputPrefixText
        /// <summary>
        /// Single letter, so this prefix and InputPrefixText differ by just one character. Both
        /// setters accept any string, so an edit could make the two prefixes equal.
        /// </summary>
        [System.ComponentModel.DefaultValue("O")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string OutputPrefixText { get; set; }
        #endregion
        #region public string ElevatorControllerPrefixText
        /// <summary>
        /// The only prefix default longer than one character, at two letters. The other five are
        /// single letters, so these defaults do not share one fixed prefix width.
        /// </summary>
        [System.ComponentModel.DefaultValue("EC")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string ElevatorControllerPrefixText { get; set; }
        #endregion
        #region public string DoorPrefixText
        /// <summary>
        /// Holds D. DevicePrefixText, whose name also starts with D, defaults to V instead, so the
        /// two defaults stay apart.
        /// </summary>
        [System.ComponentModel.DefaultValue("D")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string DoorPrefixText { get; set; }
        #endregion
        #region public string ReaderPrefixText
        /// <summary>
        /// Single-letter default that differs from the other five prefix defaults. Like them, it is
        /// stored as a full string rather than a char, so a longer prefix needs no type change.
        /// </summary>
        [System.ComponentModel.DefaultValue("R")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string ReaderPrefixText { get; set; }
        #endregion
        #region public string DevicePrefixText
        /// <summary>
        /// The default V does not match the first letter of the property name, because D already
        /// belongs to DoorPrefixText. Going by the name alone gives the wrong default.
        /// </summary>
        [System.ComponentModel.DefaultValue("V")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string DevicePrefixText { get; set; }
        #endregion
        #region public string AckEventText
        /// <summary>
        /// Three letters, no trailing period. It opens the group of four event texts that closes
        /// the class, none of which ends in punctuation.
        /// </summary>
        [System.ComponentModel.DefaultValue("ACK")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string AckEventText { get; set; }
        #endregion
        #region public string OpenCircuitEventText
        /// <summary>
        /// The default OPEN drops the CIRCUIT word in the property name. ShortCircuitEventText
        /// follows the same pattern, so name and value differ for both properties.
        /// </summary>
        [System.ComponentModel.DefaultValue("OPEN")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string OpenCircuitEventText { get; set; }
        #endregion
        #region public string ShortCircuitEventText
        /// <summary>
        /// At five letters, this is the longest of the four event-text defaults. It pairs with
        /// OpenCircuitEventText, but the two values are unrelated strings.
        /// </summary>
        [System.ComponentModel.DefaultValue("SHORT")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string ShortCircuitEventText { get; set; }
        #endregion
        #region public string MaskEventText
        /// <summary>
        /// The last property in the class, with a four-letter default. Its name, like AckEventText,
        /// uses the EventText suffix shared by the four event texts, while its value is just the
        /// single word.
        /// </summary>
        [System.ComponentModel.DefaultValue("MASK")]
        [Solrovia.Core.Attributes.ControllerConfigurationManagerAttribute(Solrovia.Core.Attributes.ControllerConfigurationManagerDisplayCategory.KeyPadLanguage)]
        [HideProperty(true)]
        [Solrovia.Core.Attributes.UnisonDisplayAttribute(UnisonDisplayCategory.Controller, UnisonDisplaySubCategory.KeypadLanguage)]
        [Solrovia.Core.Attributes.UnisonControlTypeAttribute(UnisonControlType.StringTextBox)]
        [Solrovia.Core.Attributes.Category("KeypadLanguage")]
        public string MaskEventText { get; set; }
        #endregion

        #endregion
    }
}
