/*
 * Holds the keypad display texts of the 8003 device configuration as plain string auto-properties,
 * one per prompt or label, in two groups: area, arming and alarm texts, then user-management,
 * action and PIN texts. Each property carries the same metadata: a text-box control, a
 * configuration/reader display category, a device category for the controller configuration
 * manager, HideProperty(true) and a DefaultValue with the stock wording. DefaultValue is aliased
 * to the System.ComponentModel attribute, which only records a value as metadata and assigns
 * nothing by itself. The properties hold no logic and share no state.
 */
using Solrovia.Core.Attributes;
using DefaultValueAttribute = System.ComponentModel.DefaultValueAttribute;

namespace Solrovia.Configuration.ConfigurationCommon
{
	public partial class Device8003Configuration
	{  
		#region Area

		/// <summary>
		/// Singular form of the area label. AreasText below holds the plural, and the two are
		/// edited separately.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("AREA")]
		public string AreaText
		{
			// Auto-implemented accessors with no checks, so null, empty or overlong text is stored
			// exactly as given. Every property in this file behaves this way.
			get;
			set;
		}

		/// <summary>
		/// Shares its default "AREAS" with AddEditUserSelectAreasText, but it is a separate
		/// setting, so rewording one leaves the other unchanged.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("AREAS")]
		public string AreasText
		{
			get;
			set;
		}

		/// <summary>
		/// Its default of 14 characters ties with "NO AREA. EXIT?" and "NO MORE ALARMS" as the
		/// longest in this file, and the setter does not limit the length of a replacement.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("SELECT AREA BY")]
		public string SelectAreaByText
		{
			get;
			set;
		}

		/// <summary>
		/// Same default "ENTER ID" as EnterLogOnIdText. They are independent values, so a
		/// translation must be entered in both places to change both screens.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("ENTER ID")]
		public string EnterIdText
		{
			get;
			set;
		}

		/// <summary>
		/// The default includes punctuation ("." and "?"), which is stored as ordinary characters
		/// like any other text here.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("NO AREA. EXIT?")]
		public string NoAreaExitText
		{
			get;
			set;
		}

		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("NOT FOUND")]
		public string NotFoundText
		{
			get;
			set;
		}

		/// <summary>
		/// A single word rather than a full message. At three characters, its default ties with
		/// "ARM" and "REM" as the shortest here.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("NOT")]
		public string NotText
		{
			get;
			set;
		}

		/// <summary>
		/// Base form of the arming word. ArmingText holds the "-ING" form as its own value, so both
		/// need changing for a consistent translation.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("ARM")]
		public string ArmText
		{
			get;
			set;
		}

		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("ARMING")]
		public string ArmingText
		{
			get;
			set;
		}

		/// <summary>
		/// Default "EXIT NOW", eight characters, set independently of the arming texts above.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("EXIT NOW")]
		public string ExitNowText
		{
			get;
			set;
		}

		/// <summary>
		/// Unlike most neighbours, this property has no Category attribute, so anything grouping
		/// properties by Category will not place it under "KeypadLanguage". Its other attributes
		/// match the rest.
		/// </summary>
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("ARM DELAYED")]
		public string ArmDelayedText
		{
			get;
			set;
		}

		/// <summary>
		/// Also has no Category attribute, like ArmDelayedText, while keeping the same display,
		/// control, manager, hide and default metadata.
		/// </summary>
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("WAITING")]
		public string WaitingText
		{
			get;
			set;
		}

		/// <summary>
		/// Singular alarm word. AlarmsText holds the plural and NoMoreAlarmsText a full message,
		/// each stored separately.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("ALARM")]
		public string AlarmText
		{
			get;
			set;
		}

		/// <summary>
		/// Default "SECURE", a single word with the same attribute set as the other texts.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("SECURE")]
		public string SecureText
		{
			get;
			set;
		}

		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("ALARMS")]
		public string AlarmsText
		{
			get;
			set;
		}

		/// <summary>
		/// Its default of 14 characters ties for the longest in this file.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("NO MORE ALARMS")]
		public string NoMoreAlarmsText
		{
			get;
			set;
		}

		#endregion

		#region User Management

		/// <summary>
		/// Same default "MANAGE USERS" as UserCanManageOthersText, yet separately stored, so the
		/// two can be given different wordings.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("MANAGE USERS")]
		public string ManageUsersText
		{
			get;
			set;
		}

		/// <summary>
		/// The stored default is "24H ACCESS", ten characters, and it is independent of the other
		/// user texts.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("24H ACCESS")]
		public string UserAfterhoursAccessText
		{
			get;
			set;
		}

		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("MANAGE USERS")]
		public string UserCanManageOthersText
		{
			get;
			set;
		}

		/// <summary>
		/// Default "SAVE USER?", ending in a question mark like "NO AREA. EXIT?".
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("SAVE USER?")]
		public string UserCommitText
		{
			get;
			set;
		}

		/// <summary>
		/// Default "REM", three characters, kept as written.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("REM")]
		public string EditUserRemoveAreaText
		{
			get;
			set;
		}

		/// <summary>
		/// Default "SELECT USER", eleven characters, separate from the area selection texts.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("SELECT USER")]
		public string EditUserSelectUserText
		{
			get;
			set;
		}

		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("AREAS")]
		public string AddEditUserSelectAreasText
		{
			get;
			set;
		}

		/// <summary>
		/// Default "ALL AREAS". It is not derived from AreasText, so changing that text leaves this
		/// one as it is.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("ALL AREAS")]
		public string AllAreasText
		{
			get;
			set;
		}

		/// <summary>
		/// Action1RunningText and Action2RunningText both default to "NOT SET" but are separate
		/// settings, so each can be reworded on its own.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("NOT SET")]
		public string Action1RunningText
		{
			get;
			set;
		}

		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("NOT SET")]
		public string Action2RunningText
		{
			get;
			set;
		}

		/// <summary>
		/// Default "DONE", shared by neither action; one value serves under this single property.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("DONE")]
		public string ActionCompletedText
		{
			get;
			set;
		}

		/// <summary>
		/// Action1Text and Action2Text both default to "ACTION", so without edits the two labels
		/// read the same.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("ACTION")]
		public string Action1Text
		{
			get;
			set;
		}

		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("ACTION")]
		public string Action2Text
		{
			get;
			set;
		}

		/// <summary>
		/// Same default as EnterIdText ("ENTER ID"), kept as its own value for the log-on prompt.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("ENTER ID")]
		public string EnterLogOnIdText
		{
			get;
			set;
		}

		/// <summary>
		/// Default "ENTER PIN", nine characters, separate from NewPinText and RetypeText.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("ENTER PIN")]
		public string EnterLogOnPinText
		{
			get;
			set;
		}

		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("NEW PIN")]
		public string NewPinText
		{
			get;
			set;
		}

		/// <summary>
		/// Default "RETYPE PIN" is ten characters and includes the word PIN, although the property
		/// name is shorter.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("RETYPE PIN")]
		public string RetypeText
		{
			get;
			set;
		}

		/// <summary>
		/// Default "NEW PIN OK", separate from NewPinText, which holds "NEW PIN".
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("NEW PIN OK")]
		public string AcceptNewPinText
		{
			get;
			set;
		}

		/// <summary>
		/// Default "CHANGE PIN", the last text in this file.
		/// </summary>
		[Category("KeypadLanguage")]
		[UnisonDisplay(UnisonDisplayCategory.Config, UnisonDisplaySubCategory.Reader)]
		[UnisonControlType(UnisonControlType.TextBox)]
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Device)]
		[HideProperty(true)]
		[DefaultValue("CHANGE PIN")]
		public string ChangePinText
		{
			get;
			set;
		}

		#endregion


	}
}
