/*
 * Declares the keypad-language texts of Device8003Configuration as plain auto-properties with no
 * logic and no shared state. Every property carries the same six attributes: hidden, category
 * KeypadLanguage, DeviceEmbedded/KeypadLanguage display, ASCII control type and the Program
 * category of the configuration manager. Only the DefaultValue text differs between properties.
 * Because the class is partial, these members join the rest of Device8003Configuration, which
 * derives from DeviceConfigurationBase. Any behaviour comes from code that reads these attributes
 * by reflection, so the order of declaration carries no meaning here.
 */
using System.Xml.Serialization;
using Solrovia.Core.Contracts;
using Solrovia.Serialization.Formatters.Asn1;
using Solrovia.Core.Attributes;
using System.ComponentModel;

namespace Solrovia.Configuration.ConfigurationCommon
{
	public partial class Device8003Configuration : DeviceConfigurationBase
	{	
    

#pragma warning disable 108
		/// <summary>
		/// Warning 108, raised when a member hides an inherited one without the new modifier, is
		/// off from here to the restore at the end. A property in this block that shares a name
		/// with a DeviceConfigurationBase member therefore hides it without notice. DefaultValue
		/// only records "UNSENT" as metadata and does not assign it. The auto-property has no
		/// initializer, so the text must be set for the property to hold it.
		/// </summary>
		[HideProperty(true)]
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
		[UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("UNSENT")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string EventNotSentText { get; set; }

    /// <summary>
    /// "RESTART" is 7 characters; like every default in this block it is uppercase ASCII, in line
    /// with the ASCII control type on the property.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("RESTART")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string RestartEventText { get; set; }

    /// <summary>
    /// "FIRMWARE UPDATE" (15 characters) comes before the five firmware stage texts that follow:
    /// initialize, start, end, all complete and failed.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("FIRMWARE UPDATE")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string FirmwareUpdateText { get; set; }

    /// <summary>
    /// "INITIALIZE" is 10 characters; each stage text is its own property, so it can be changed
    /// without touching the heading text above.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("INITIALIZE")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string FirmwareUpdateInitializeText { get; set; }

    /// <summary>
    /// If the class is written with XmlSerializer, a value equal to its DefaultValue, here exactly
    /// "START", is left out of the output, so only changed texts appear there.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("START")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string FirmwareUpdateStartText { get; set; }

    /// <summary>
    /// "END" is the shortest default in this block at 3 characters and pairs with START above.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("END")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string FirmwareUpdateEndText { get; set; }

    /// <summary>
    /// "ALL COMPLETE", 12 characters, is the success outcome; FAILED below is the other outcome.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("ALL COMPLETE")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string FirmwareUpdateAllCompleteText { get; set; }

    /// <summary>
    /// A consumer that compares against DefaultValue with string equality is case-sensitive, so
    /// "failed" counts as a change from "FAILED".
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("FAILED")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string FirmwareUpdateFailedText { get; set; }

    /// <summary>
    /// "CHANGE DATE" (11 characters) is also the prefix of the success and fail defaults two and
    /// three properties below.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("CHANGE DATE")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string ChangeDateTimeText { get; set; }

    /// <summary>
    /// "ENTER DATETIME:" is the only default here ending in a colon, 15 characters including it.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("ENTER DATETIME:")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string EnterDateTimeText { get; set; }

    /// <summary>
    /// "CHANGE DATE SUCCESS" is the longest default in this block at 19 characters.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("CHANGE DATE SUCCESS")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string ChangeDateTimeSuccessText { get; set; }

    /// <summary>
    /// "CHANGE DATE FAIL", 16 characters; success and fail are separate strings, so editing one
    /// leaves the other as it is.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("CHANGE DATE FAIL")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string ChangeDateTimeFailText { get; set; }

    /// <summary>
    /// "LAN DISCONNECT" is 14 characters and, like the event texts around it, is a plain string
    /// with no formatting placeholders.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("LAN DISCONNECT")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string LanDisconnectEventText { get; set; }

    /// <summary>
    /// "RECEIVER JAM", 12 characters.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("RECEIVER JAM")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string ReceiverJammedEventText { get; set; }


    /// <summary>
    /// "SENSOR CLEAN", 12 characters, for the SensorCleanRequiredEventText name as it stands.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("SENSOR CLEAN")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string SensorCleanRequiredEventText { get; set; }

    /// <summary>
    /// "READY TO ARM", 12 characters.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("READY TO ARM")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string ReadyToArmText { get; set; }

    /// <summary>
    /// "ARMED", 5 characters; DisarmedText below holds its opposite.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("ARMED")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string ArmedText { get; set; }

    /// <summary>
    /// "DISARMED", 8 characters; nothing ties this value to ArmedText, so changing one does not
    /// change the other.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("DISARMED")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string DisarmedText { get; set; }

    /// <summary>
    /// "IP ADDRESS", 10 characters; ViewIPText below is a separate string.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("IP ADDRESS")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string IPAddressText { get; set; }

    /// <summary>
    /// "VIEW IP", 7 characters.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("VIEW IP")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string ViewIPText { get; set; }

    /// <summary>
    /// "ALM TIMER EXP" is 13 characters, much shorter than the property name, and is kept as given.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("ALM TIMER EXP")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string AreaAlarmConfirmationTimerExpiredEventText { get; set; }

    /// <summary>
    /// "CHECK", 5 characters.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("CHECK")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string CheckText { get; set; }

    /// <summary>
    /// The name ByPassText uses a capital P while BypassedText below does not; both are used as
    /// they stand, and the default here is "BYPASS".
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("BYPASS")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string ByPassText { get; set; }

    /// <summary>
    /// "BYPASSED", 8 characters, shares the prefix of BYPASS above and BYPASS/SOAKED below.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("BYPASSED")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string BypassedText { get; set; }

    /// <summary>
    /// "BYPASS/SOAKED" is 13 characters and the only default containing a slash.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("BYPASS/SOAKED")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string BypassSoakedText { get; set; }

    /// <summary>
    /// "DAY MODE", 8 characters; NightModeText below is its counterpart.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("DAY MODE")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string DayModeText { get; set; }

    /// <summary>
    /// "NIGHT MODE", 10 characters.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("NIGHT MODE")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string NightModeText { get; set; }

    /// <summary>
    /// "INVALID PIN", 11 characters; InvalidAreaText below shares the "INVALID" prefix.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("INVALID PIN")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string InvalidPinText { get; set; }

    /// <summary>
    /// "INVALID AREA", 12 characters.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("INVALID AREA")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string InvalidAreaText { get; set; }

    /// <summary>
    /// "NOT LOGGED ON", 13 characters.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("NOT LOGGED ON")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string NotLoggedOnText { get; set; }

    /// <summary>
    /// "DAY POINT" is the singular form; DayPointsText below holds the plural as a separate string,
    /// so whichever reads them picks one.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("DAY POINT")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string DayPointText { get; set; }

    /// <summary>
    /// "DAY POINTS", 10 characters, one more than the singular above.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("DAY POINTS")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string DayPointsText { get; set; }

    /// <summary>
    /// "NIGHT POINT", 11 characters, singular counterpart of NightPointsText below.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("NIGHT POINT")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string NightPointText { get; set; }

    /// <summary>
    /// "NIGHT POINTS", 12 characters.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("NIGHT POINTS")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string NightPointsText { get; set; }

    /// <summary>
    /// "ALL SECURE", 10 characters, is the last property before warning 108 is restored, so members
    /// declared after the restore warn again on hiding.
    /// </summary>
    [HideProperty(true)]
    [Category("KeypadLanguage")]
    [UnisonDisplay(UnisonDisplayCategory.DeviceEmbedded, UnisonDisplaySubCategory.KeypadLanguage)]
    [UnisonControlType(UnisonControlType.ASCII)]
    [DefaultValue("ALL SECURE")]
    [ControllerConfigurationManager(Core.Attributes.ControllerConfigurationManagerDisplayCategory.Program)]
    public string AllSecureText { get; set; }

#pragma warning restore 108


	}
}
