/*
 * Adds to the 8003 controller configuration a set of string properties that hold the words and
 * prompts for the keypad, from weekday names to the user-management menu. Each one is a plain
 * auto-property with no logic of its own. All of them carry identical attributes and differ only
 * in name and DefaultValue, so any code that reads these attributes by reflection sees them as one
 * group. DefaultValue only records a default and assigns nothing, so each property is null on a
 * new instance until a caller or loader sets it. The properties share no state and need no order
 * of calls.
 */
using Solrovia.Core.Attributes;
using System.ComponentModel;
using Solrovia.Serialization.Formatters.Asn1;
using System.Xml.Serialization;
using Solrovia.Core;
using Solrovia.Core.Contracts;
using System.Xml.Schema;




namespace Solrovia.Configuration.ConfigurationCommon
{
	/// <summary>
	/// A configuration object used to load and save all data for 8003 controller
	/// </summary>
	public partial class Device8003Configuration : DeviceConfigurationBase
	{
		#region Properties

		#region ConfigurationCommon.TextKeypadLanguageProperties
		/// <summary>
		/// This property and every other one in this region carry the same six attributes; only the
		/// name and the default differ. A new keypad text should copy the full set so it is
		/// grouped, hidden and displayed with the rest. Category here is the Solrovia attribute,
		/// through the using alias, not the System.ComponentModel one.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("THURSDAY")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string ThursdayText { get; set; }

		/// <summary>
		/// The weekday texts default to the English day names in capitals; setting one property
		/// replaces only its own text.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("FRIDAY")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string FridayText { get; set; }

		/// <summary>
		/// Null or an empty string is not rejected here; the setter stores whatever it receives.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("SATURDAY")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string SaturdayText { get; set; }

		/// <summary>
		/// Sunday is the last weekday text; the properties after it are general words and user-menu
		/// prompts with the same attribute set.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("SUNDAY")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string SundayText { get; set; }

		/// <summary>
		/// Default is the platform name in capitals, eight characters; no length check is applied
		/// by this property.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("SOLROVIA")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string SolroviaText { get; set; }

		/// <summary>
		/// Changing the DefaultValue literal changes only what the attribute reports, never values
		/// already stored on an instance.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("HELLO")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string HelloText { get; set; }

		/// <summary>
		/// Counterpart of HelloText; the two are independent properties, so one can be edited
		/// without the other.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("GOODBYE")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string GoodbyeText { get; set; }

		/// <summary>
		/// Yes and No answers are separate strings, and nothing here keeps them distinct, so both
		/// could hold the same text.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("YES")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string YesText { get; set; }

		/// <summary>
		/// Default "NO" is two characters, the shortest in this group together with "ID" and "GO".
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("NO")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string NoText { get; set; }

		/// <summary>
		/// "ERROR. RETRY?" is 13 characters; the full stop, space and question mark are part of the
		/// string and are stored as given.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("ERROR. RETRY?")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string ErrorRetryText { get; set; }

		/// <summary>
		/// Stored unchanged: this property applies no trimming or upper-casing.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("MENU")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string MenuText { get; set; }

		/// <summary>
		/// Generic "NAME" label; UserFirstNameText and UserLastNameText further down carry their
		/// own defaults and do not follow this one.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("NAME")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string NameText { get; set; }

		/// <summary>
		/// Generic "ID" label; RetryUserIdText has its own default text, so changing this one
		/// leaves that prompt as it was.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("ID")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string IdText { get; set; }

		/// <summary>
		/// A configuration that never sets this property holds null in memory, not "ALL", unless
		/// whatever loads it fills in defaults.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("ALL")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string AllText { get; set; }

		/// <summary>
		/// The prompts ErrorRetryText, RetryUserIdText and RetryUserFirstLastNameText spell
		/// "RETRY?" in their own defaults, so editing this word does not change theirs.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("RETRY")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string RetryText { get; set; }

		/// <summary>
		/// AcceptText also defaults to "GO", yet each is stored on its own, so the two can hold
		/// different texts.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("GO")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string GoText { get; set; }

		/// <summary>
		/// The string is kept exactly as set, including case, so lower-case input stays lower-case.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("SKIP")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string SkipText { get; set; }

		/// <summary>
		/// As a public get/set auto-property it can be replaced at any time, and no change
		/// notification is raised when it is set.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("VIEW")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string ViewText { get; set; }

		/// <summary>
		/// At eight characters, "CONTINUE" is the longest single-word default here, level with
		/// "THURSDAY", "SATURDAY" and "SOLROVIA".
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("CONTINUE")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string ContinueText { get; set; }

		/// <summary>
		/// Default "GO" matches GoText, but the two defaults are separate literals, so editing one
		/// attribute does not change the other.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("GO")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string AcceptText { get; set; }

		/// <summary>
		/// The DefaultValue literal is a compile-time constant, so changing it needs a rebuild,
		/// while the property value itself changes at run time.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("EXIT")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string ExitText { get; set; }

		/// <summary>
		/// An instance member, so each Device8003Configuration keeps its own copy of this and every
		/// other keypad text.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("LOCKED")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string LockedText { get; set; }

		/// <summary>
		/// Property name is singular while its default is "USERS"; code that looks the property up
		/// by name must use UserText.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("USERS")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string UserText { get; set; }

		/// <summary>
		/// Default is only the verb "ADD"; the word "USERS" is kept apart in UserText.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("ADD")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string AddUserText { get; set; }

		/// <summary>
		/// The property name is longer than its "EDIT" default, so search by property name rather
		/// than by displayed text.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("EDIT")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string EditUserText { get; set; }

		/// <summary>
		/// Renaming this property changes the member name that reflection and serializers see, so
		/// stored configurations keyed by the old name would no longer match it.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("COPY")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string CopyUserText { get; set; }

		/// <summary>
		/// Default is the abbreviation "DEL", not "DELETE"; the longer question sits in
		/// DeleteUserMenuText.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("DEL")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string DeleteUserText { get; set; }

		/// <summary>
		/// Despite the name, its default is the twelve-character question "DELETE USER?", while the
		/// short menu word is in DeleteUserText.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("DELETE USER?")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string DeleteUserMenuText { get; set; }

		/// <summary>
		/// RetryUserPinText has its own default about a short PIN, independent of this label.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("PIN")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string UserPinText { get; set; }

		/// <summary>
		/// "ID USED. RETRY?" is 15 characters, the longest default in this group; it is independent
		/// of IdText and RetryText.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("ID USED. RETRY?")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string RetryUserIdText { get; set; }

		/// <summary>
		/// "PIN TOO SHORT?" is 14 characters; no minimum PIN length appears in this code, so the
		/// wording is not tied to a number.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("PIN TOO SHORT?")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string RetryUserPinText { get; set; }

		/// <summary>
		/// "FIRST NAME" is ten characters, and the space is part of the stored text.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("FIRST NAME")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string UserFirstNameText { get; set; }

		/// <summary>
		/// "LAST NAME" is nine characters; paired with UserFirstNameText, while
		/// RetryUserFirstLastNameText is a single property naming both.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("LAST NAME")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string UserLastNameText { get; set; }

		/// <summary>
		/// "EMPTY. RETRY?" has the same 13-character length and RETRY? ending as ErrorRetryText's
		/// default, yet the two are distinct strings and change separately.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("EMPTY. RETRY?")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string RetryUserFirstLastNameText { get; set; }

		/// <summary>
		/// "USER GROUP" is ten characters; a text added to this group belongs above the inner
		/// #endregion so it stays inside the KeypadLanguage region.
		/// </summary>
		[ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.CCFKeypadTextLanguages)]
		[Category("KeypadLanguage")]
		[DefaultValue("USER GROUP")]
		[HideProperty(true)]
		[UnisonDisplay(UnisonDisplayCategory.Text, UnisonDisplaySubCategory.AsimNamedPropertyControllerText)]
		[UnisonControlType(UnisonControlType.LongTextLanguage3)]
		public string UserSelectGroupText { get; set; }
		#endregion

		#endregion
	}
}
