/*
 * Holds the replaceable words and phrases for keypad event-log output on an 8003 device, as 35
 * string properties on one part of the partial Device8003Configuration class. Each property
 * carries the same six attributes, differing only in its DefaultValue, so every entry is hidden by
 * HideProperty(true), grouped under the "KeypadLanguage" category, offered for AllValidBrands,
 * placed in the KeypadLanguage display category with the Output subcategory, and edited through a
 * Custom control type. No initializers, constructors or logic appear here. Because
 * DefaultValueAttribute is only metadata, each auto-property stays null until other code or a
 * loader assigns it.
 */
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using System.ComponentModel;

namespace Solrovia.Configuration.ConfigurationCommon
{
    public partial class Device8003Configuration : DeviceConfigurationBase
    {
        /// <summary>
        /// Default "OUTPUT". A serializer that honors DefaultValue, such as XmlSerializer, omits
        /// the property when its value equals this string, so a stored file may lack entries left
        /// at their defaults.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("OUTPUT")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string OutputText { get; set; }

        /// <summary>
        /// Default "ON", paired in wording with OffText below. Editing one does not touch the
        /// other, since each is an independent auto-property.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("ON")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string OnText { get; set; }

        /// <summary>
        /// Default "OFF". A PropertyGrid reset, if used, would restore this literal, because reset
        /// compares against the DefaultValue argument.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("OFF")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string OffText { get; set; }

        /// <summary>
        /// Default "AJAR". Like the rest of this file it is not validated on set, so empty or null
        /// text is accepted as is.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("AJAR")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string DoorAjarText { get; set; }

        /// <summary>
        /// Default "FORCED", six characters. No length limit is enforced here, so any trimming for
        /// a keypad display must happen elsewhere.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("FORCED")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string DoorForcedText { get; set; }

        /// <summary>
        /// Default "OF", a two-letter connective. It is easy to confuse with OffText ("OFF"), so
        /// editors must target the right property.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("OF")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string OfText { get; set; }

        /// <summary>
        /// Default "NEXT". Its attributes match every other entry here, so it shares the same
        /// hidden KeypadLanguage/Output placement.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("NEXT")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string NextText { get; set; }

        /// <summary>
        /// Default "CAN", stored separately from CantText. Changing one does not derive or update
        /// the other.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("CAN")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string CanText { get; set; }

        /// <summary>
        /// Default "CAN'T" includes an apostrophe, so any export path that quotes strings must
        /// escape it.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("CAN'T")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string CantText { get; set; }

        /// <summary>
        /// Default "NEED". The setter stores whatever it receives, including null, with no fallback
        /// to this default.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("NEED")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string NeedText { get; set; }

        /// <summary>
        /// Default "RESTORE". As with every entry, the DefaultValue string must equal the intended
        /// initial text exactly, or default-skipping serialization will write it out.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("RESTORE")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string RestoreText { get; set; }

        /// <summary>
        /// Default "FAILED TO ARM", three words separated by single spaces. Spacing matters when
        /// values are compared against the default.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("FAILED TO ARM")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string FailedToArmText { get; set; }

        /// <summary>
        /// Default "CONFIRMED ALARM". The property name and the default differ in wording, so the
        /// text cannot be derived from the name.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("CONFIRMED ALARM")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string AreaConfirmedAlarmEventText { get; set; }

        /// <summary>
        /// Default "SUBSTITUTION". It is a single word, though the property name describes a device
        /// substitution event.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("SUBSTITUTION")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string DeviceSubstitutionEventText { get; set; }

        /// <summary>
        /// Default "TOO MANY INVALID LOGON ATTEMPTS", the longest default here at 31 characters
        /// (3+1+4+1+7+1+5+1+8).
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("TOO MANY INVALID LOGON ATTEMPTS")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string TooManyInvalidLogonAttemptsEventText { get; set; }

        /// <summary>
        /// Default "SELF TEST FAIL". Adding a property like this one requires copying all six
        /// attributes, or it will fall out of the KeypadLanguage grouping.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("SELF TEST FAIL")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string SelfTestFailEventText { get; set; }

        /// <summary>
        /// Default "ALARM QUEUE FULL", 16 characters. It is the same category and subcategory as
        /// the plain words above.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("ALARM QUEUE FULL")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string AlarmQueueFullEventText { get; set; }

        /// <summary>
        /// Default "DURESS". It is marked HideProperty(true) like the rest, not exposed differently
        /// because of its meaning.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("DURESS")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string DuressEventText { get; set; }

        /// <summary>
        /// Default "ARM FAIL". Keep it distinct from FailedToArmText ("FAILED TO ARM"), since both
        /// are separate stored values.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("ARM FAIL")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string ArmFailEventText { get; set; }

        /// <summary>
        /// Default "COMMS TEST FAIL CONNECTION", 26 characters (5+1+4+1+4+1+10), the second longest
        /// here. The default abbreviates words that the property name spells out in full.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("COMMS TEST FAIL CONNECTION")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string CommunicationTestFailEventText { get; set; }

        /// <summary>
        /// Default "CONFIG CHANGE". Its name and text pair with ConfigurationFailEventText below,
        /// but the two values are kept apart.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("CONFIG CHANGE")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string ConfigurationChangeEventText { get; set; }

        /// <summary>
        /// Default "CONFIG FAIL". Only the DefaultValue literal separates its attribute set from
        /// ConfigurationChangeEventText.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("CONFIG FAIL")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string ConfigurationFailEventText { get; set; }

        /// <summary>
        /// Default "LOCKOUT". It is a single token with no spaces, unlike most event texts in this
        /// file.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("LOCKOUT")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string LockoutEventText { get; set; }

        /// <summary>
        /// Default "TIME CHANGE". As a plain auto-property, it raises no change notification when
        /// set.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("TIME CHANGE")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string TimeChangeEventText { get; set; }

        /// <summary>
        /// Default "ENGINEER LOGON". The property name spells "LogOn" with a capital O, while the
        /// default uses "LOGON". Searches by name should match the exact casing.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("ENGINEER LOGON")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string EngineerLogOnEventText { get; set; }

        /// <summary>
        /// Default "HEAD SYSTEM", which does not echo the property name FrontEndUserText. Look it
        /// up by the property, not by its text.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("HEAD SYSTEM")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string FrontEndUserText { get; set; }

        /// <summary>
        /// Default "WEB". It is one of four user-label texts here, with SystemUserText and
        /// ExpressionEngineUserText, each stored and defaulted independently.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("WEB")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string WebServerUserText { get; set; }

        /// <summary>
        /// Default "SYSTEM". It shares the Output subcategory with the event texts, so it is not
        /// kept apart as a user label.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("SYSTEM")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string SystemUserText { get; set; }

        /// <summary>
        /// Default "EXPRESSION", a single word while the property name has three parts.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("EXPRESSION")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string ExpressionEngineUserText { get; set; }

        /// <summary>
        /// Default "VIEW EVENTS", which contains EventsText's default "EVENTS" as a suffix.
        /// Changing EventsText does not change this text.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("VIEW EVENTS")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string ViewEventsText { get; set; }

        /// <summary>
        /// Default "EVENTS". It is independent of ViewEventsText even though the wording overlaps.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("EVENTS")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string EventsText { get; set; }

        /// <summary>
        /// Default "LAST". It pairs with MoveToFirstText ("FIRST"), and each must be edited on its
        /// own.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("LAST")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string MoveToLastText { get; set; }

        /// <summary>
        /// Default "FIRST". The attribute set is identical to MoveToLastText, so both appear under
        /// the same grouping.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("FIRST")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string MoveToFirstText { get; set; }

        /// <summary>
        /// Default "UNKNOWN". No code here substitutes it for missing values, since the getter
        /// returns only what was stored.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("UNKNOWN")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string UnknownText { get; set; }

        /// <summary>
        /// Default "SENT", the last of the 35 texts. New entries should keep the same six-attribute
        /// pattern so they group with these.
        /// </summary>
        [HideProperty(true)]
        [Category("KeypadLanguage")]
        [DefaultValue("SENT")]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AllValidBrands)]
        [UnisonDisplay(UnisonDisplayCategory.KeypadLanguage, UnisonDisplaySubCategory.Output)]
        [UnisonControlType(UnisonControlType.Custom)]
        public string EventSentText { get; set; }
    }
}
