/*
 * Declares a block of editable keypad display strings on the device 8003 configuration, one
 * auto-property per prompt or user-type label, with no logic of their own. Every property here
 * carries the same six attributes: HideProperty(true), the KeypadLanguage category,
 * ControllerConfigurationManager Category3001, the UnisonDevice display category with sub-category
 * Tab11, and a TextEditor control type. Any code that finds settings by reflecting over these
 * attributes therefore sees all of them as one uniform group. DefaultValue is metadata only, so a
 * newly built instance holds null in each property until something assigns it.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using System.ComponentModel;

namespace Solrovia.Configuration.ConfigurationCommon
{
    public partial class Device8003Configuration : DeviceConfigurationBase
    {
        #region Keypad Language Category
        #region Text 1 to 19
        /// <summary>
        /// The "IN ALARM 2 MINS" default is only reachable through the attribute; the getter itself
        /// returns null until a value is set. A new text property added to this group should copy
        /// all six attributes, or reflection-based grouping by category, tab or control type would
        /// miss it.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("IN ALARM 2 MINS")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string InAlarm2MinsText { get; set; }
        /// <summary>
        /// Stored as given with no trimming or length check, so the default "UNCANCELLED..." keeps
        /// its trailing dots and any caller value, including empty or null, is accepted unchanged.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("UNCANCELLED...")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string UncancelledText { get; set; }
        /// <summary>
        /// A general staff label, separate from the four StaffType texts further down; changing one
        /// leaves the others as they are.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("STAFF")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string StaffText { get; set; }
        /// <summary>
        /// Paired with UnbypassedText below, but the two are independent strings: the default
        /// "UN-BYPASS" has a hyphen and "UNBYPASSED" does not, and editing one never updates the
        /// other.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("UN-BYPASS")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string UnbypassText { get; set; }
        /// <summary>
        /// Holds the past-tense counterpart to UnbypassText; nothing here ties the two values
        /// together or keeps their wording consistent.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("UNBYPASSED")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string UnbypassedText { get; set; }
        /// <summary>
        /// Like every setter in this group, it accepts any string; reading the property before
        /// assignment yields null rather than "ALARM REVIEW".
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("ALARM REVIEW")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string AlarmReviewText { get; set; }
        /// <summary>
        /// The property name capitalises IDs while EnterUserIdText uses Id, so code that looks
        /// these up by name must match each spelling exactly.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("USER IDS")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string UserIDsText { get; set; }
        /// <summary>
        /// Default "LIST USERS" is one of a run of user-management prompts, each held in its own
        /// property with no shared storage.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("LIST USERS")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string ListUsersText { get; set; }
        /// <summary>
        /// The property is named AddAUserText and its default is "ADD A USER"; code that reads it
        /// by reflection must use that exact name.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("ADD A USER")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string AddAUserText { get; set; }
        /// <summary>
        /// The name says "DeleteAUser" but the default is "DELETE USER"; the string the property
        /// holds is whatever was assigned, independent of its name.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("DELETE USER")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string DeleteAUserText { get; set; }
        /// <summary>
        /// Confirmation text after a deletion, kept separate from DeleteAUserText so the prompt and
        /// its result can be worded differently.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("USER DELETED")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string UserDeletedText { get; set; }
        /// <summary>
        /// Default "SET NAME", one of the user-edit menu labels that runs through ChangeTypeText.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("SET NAME")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string SetNameText { get; set; }
        /// <summary>
        /// Default "CHANGE AREA"; as with the other labels, the default lives only in the attribute
        /// and is not copied into the property.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("CHANGE AREA")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string ChangeAreaText { get; set; }
        /// <summary>
        /// Default "CHANGE TYPE"; independent of TypeText further down, whose default is just
        /// "TYPE".
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("CHANGE TYPE")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string ChangeTypeText { get; set; }
        /// <summary>
        /// The trailing 2 in ConfirmText2 is part of the name, and lookups by name must include it;
        /// its default is plain "CONFIRM".
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("CONFIRM")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string ConfirmText2 { get; set; }
        /// <summary>
        /// A single-word label; any length is stored, since nothing in this class limits text size.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("TYPE")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string TypeText { get; set; }
        /// <summary>
        /// The "=" in the default "ENTER=COMPLETE" is an ordinary character of the string, stored
        /// and returned as written.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("ENTER=COMPLETE")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string EnterCompleteText { get; set; }
        /// <summary>
        /// Defaults to the abbreviation "PgDn" rather than a full phrase; it is paired with
        /// PageUpText, and each is edited separately.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("PgDn")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string PageDownText { get; set; }
        /// <summary>
        /// Default "PgUp", the counterpart of PageDownText; no code here keeps the two consistent.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("PgUp")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string PageUpText { get; set; }
        /// <summary>
        /// Defaults to "ENTER USER ID"; the value is held as a plain string with no format rules.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("ENTER USER ID")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string EnterUserIdText { get; set; }
        /// <summary>
        /// "RETURNING TO DAY" is 16 characters (9 + 1 + 2 + 1 + 3), the same length as
        /// ReturningToEngText's default, but neither property enforces any length.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("RETURNING TO DAY")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string ReturningToDayText { get; set; }
        /// <summary>
        /// Last of the prompt strings before the user-type labels; same attribute set and the same
        /// null-until-assigned behaviour.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("RETURNING TO ENG")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string ReturningToEngText { get; set; }
        #endregion
        #region Text 20 to 25
        #region Staff User Type
        /// <summary>
        /// Begins the user-type labels, one string per type, from StaffType1Text through
        /// DuressTypeText. They share exactly the same attributes as the prompt texts above, so
        /// attribute-based grouping cannot tell the two sets apart.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Staff-Type 1")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string StaffType1Text { get; set; }
        /// <summary>
        /// Second numbered staff label; its default differs from StaffType1Text's only in the
        /// digit, "Staff-Type 2".
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Staff-Type 2")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string StaffType2Text { get; set; }
        /// <summary>
        /// Third numbered staff label, "Staff-Type 3" by default; these defaults use mixed case,
        /// unlike the upper-case prompt defaults above.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Staff-Type 3")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string StaffType3Text { get; set; }
        /// <summary>
        /// Last numbered staff label, "Staff-Type 4".
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Staff-Type 4")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string StaffType4Text { get; set; }
        /// <summary>
        /// The first named user type after the four numbered staff types; the default is the single
        /// word "Guard".
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Guard")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string GuardTypeText { get; set; }
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Engineer")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string EngineerTypeText { get; set; }
        /// <summary>
        /// The property name is AtmSericeMaintenanceTypeText as written, and reflection or
        /// serialization by name must use that exact spelling. Its default "ATM
        /// Service/Maintenance" is 23 characters against 4 for "PgDn", and the setter stores either
        /// just as readily.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("ATM Service/Maintenance")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string AtmSericeMaintenanceTypeText { get; set; }
        /// <summary>
        /// A separate label from the service and maintenance entry above, default "ATM".
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("ATM")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string AtmTypeText { get; set; }
        /// <summary>
        /// First of two numbered cleaner labels; the numbering is carried only in the property name
        /// and the default text.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Cleaner 1")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string Cleaner1TypeText { get; set; }
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Cleaner 2")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string Cleaner2TypeText { get; set; }
        /// <summary>
        /// First of two numbered auxiliary labels; "Auxiliary 1" and "Auxiliary 2" are independent
        /// values.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Auxiliary 1")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string Auxiliary1TypeText { get; set; }
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Auxiliary 2")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string Auxiliary2TypeText { get; set; }
        /// <summary>
        /// Final user-type label, default "Duress"; like every property in this group, it is null
        /// on a new instance until assigned.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("Duress")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Category3001)]
        [UnisonDisplay(UnisonDisplayCategory.UnisonDevice, UnisonDisplaySubCategory.Tab11)]
        [UnisonControlType(UnisonControlType.TextEditor)]
        public string DuressTypeText { get; set; }
        #endregion
        #endregion
        #endregion
    } 
}
