using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Reader Aperio configuration class
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Partials")]
    public class ReaderAperioConfiguration : ReaderConfigurationBase
    {
        /// <summary>
        /// Unique identifier - location portion
        /// </summary>
        [DefaultValue(1)]
        [Range(1, 256)]
        public override int Id { get; set; }

        /// <summary>
        /// Gets or sets the point number on parent.
        /// </summary>
        /// <value>The point number on parent.</value>
        [DefaultValue(1)]
        [Range(1, 8)]
        [Category(ResourceStrings.Installation)]
        public int PointNumberOnParent { get; set; }

        /// <summary>
        /// Type of reader
        /// </summary>
        [DefaultValue(ReaderCategory.Normal)]
        [Category(ResourceStrings.Installation)]
        public ReaderCategory ReaderCategory { get; set; }

        /// <summary>
        /// Should the reader flash during unlocked card processing
        /// </summary>
        [DefaultValue(false)]
        [Category(ResourceStrings.Advanced)]
        public bool ProcessDuringUnlocked { get; set; }

        /// <summary>
        /// Should the reader process the PIN before the card number or card number after the PIN
        /// </summary>
        [DefaultValue(false)]
        [Category(ResourceStrings.Advanced)]
        public bool PinBeforeCard { get; set; }

        /// <summary>
        /// Schedule identifier - Reference to Reader8001Schedule configuration element
        /// </summary>
        [DefaultValue(0)]
        [Category(ResourceStrings.Schedule), NodeRelation(typeof (Reader8001Schedule))]
        public int ScheduleId { get; set; }

        /// <summary>
        /// Temporary schedule identifier - Reference to Reader8001Schedule configuration element
        /// </summary>
        [DefaultValue(0)]
        [Category(ResourceStrings.Schedule), NodeRelation(typeof (Reader8001Schedule))]
        public int TemporaryScheduleId { get; set; }

        /// <summary>
        /// Temporary schedule start time
        /// </summary>
        [Category(ResourceStrings.Schedule)]
        public DateTime TemporaryScheduleStart { get; set; }

        /// <summary>
        /// Temporary schedule finish time
        /// </summary>
        [Category(ResourceStrings.Schedule)]
        public DateTime TemporaryScheduleStop { get; set; }

        /// <summary>
        /// What area is this reader assigned to. This is readonly as the assignment is based on the reader installed locations
        /// </summary>
        [Category(ResourceStrings.Installation), Range(1, 64), DefaultValue(1), NodeRelation(typeof (Area8001Configuration))]
        public int AreaId { get; set; }

        /// <summary>
        /// How the reader behave with respect to anti-passback
        /// </summary>
        [Category(ResourceStrings.Antipassback), DefaultValue(AntiPassbackOperation.None)]
        public AntiPassbackOperation PassbackOperation { get; set; }

        /// <summary>
        /// Number of allowed anti-passbacks
        /// </summary>
        [Category(ResourceStrings.Antipassback), DefaultValue(10), Range(1, 16)]
        public int PassbackCount { get; set; }

        /// <summary>
        /// How long the card holder is in anti-passback zone
        /// </summary>
        [Category(ResourceStrings.Antipassback), DefaultValue(900000), Range(60000, 3600000), TimeSpanDisplay(TimeSpanDisplayOption.HoursMinutesAndSeconds)]
        public TimeSpan PassbackTime { get; set; }

        /// <summary>
        /// Whether to clear the anti-passback zone when passcard is used
        /// </summary>
        [Category(ResourceStrings.Antipassback), DefaultValue(false)]
        public bool ClearPassback { get; set; }

        /// <summary>
        /// List of authrorize card format identifiers
        /// </summary>
        [Category(ResourceStrings.Installation), DefaultValue(null)]
        public int[] CardFormatIds { get; set; }

        /// <summary>
        /// How many digits in the PIN
        /// </summary>
        [Category(ResourceStrings.Keypad), DefaultValue(4), Range(4, 8)]
        public int KeypadPinDigits { get; set; }

        /// <summary>
        /// How long the keypad will wait between card and PIN commands
        /// </summary>
        [DefaultValue(15000), Range(1000, 60000), TimeSpanDisplay(TimeSpanDisplayOption.SecondsAndMilliseconds)]
        [Category(ResourceStrings.Keypad)]
        public TimeSpan KeypadPinInactivity { get; set; }

        /// <summary>
        /// How long the keypad will remain in PIN entry mode before clearing the PIN entry and return to the idle state
        /// </summary>
        [DefaultValue(5000), Range(1000, 60000), TimeSpanDisplay(TimeSpanDisplayOption.SecondsAndMilliseconds)]
        [Category(ResourceStrings.Keypad)]
        public TimeSpan KeypadKeyPressInactivity { get; set; }

        /// <summary>
        /// Use the # key to accept the PIN entry
        /// </summary>
        [Category(ResourceStrings.Keypad), DefaultValue(false)]
        public bool KeypadUseHashKey { get; set; }

        /// <summary>
        /// Function keys in operation
        /// </summary>
        [Category(ResourceStrings.Keypad), DefaultValue(false)]
        public bool KeypadUseFunctionKeys { get; set; }

        /// <summary>
        /// Function key 1 bit map
        /// </summary>
        [Category(ResourceStrings.Keypad), DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey1 { get; set; }

        /// <summary>
        /// Function key 2 bit map
        /// </summary>
        [Category(ResourceStrings.Keypad), DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey2 { get; set; }

        /// <summary>
        /// Function key 3 bit map
        /// </summary>
        [Category(ResourceStrings.Keypad), DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey3 { get; set; }

        /// <summary>
        /// Function key 4 bit map
        /// </summary>
        [Category(ResourceStrings.Keypad), DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey4 { get; set; }

        /// <summary>
        /// Function key 5 bit map
        /// </summary>
        [Category(ResourceStrings.Keypad), DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey5 { get; set; }

        /// <summary>
        /// Function key 6 bit map
        /// </summary>
        [Category(ResourceStrings.Keypad), DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey6 { get; set; }

        /// <summary>
        /// Function key 7 bit map
        /// </summary>
        [Category(ResourceStrings.Keypad), DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey7 { get; set; }

        /// <summary>
        /// Function key 8 bit map
        /// </summary>
        [Category(ResourceStrings.Keypad), DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey8 { get; set; }

        /// <summary>
        /// Function key 9 bit map
        /// </summary>
        [Category(ResourceStrings.Keypad), DefaultValue(ReaderFunctionKeyOption.None)]
        public ReaderFunctionKeyOption FunctionKey9 { get; set; }

        /// <summary>
        /// Force the use of duress mode in addition to the normal accessing of the building
        /// </summary>
        [Category(ResourceStrings.Keypad), DefaultValue(false)]
        public bool UseDuress { get; set; }

        /// <summary>
        /// Area armed schedule identifier - Reference to Reader8001Schedule configuration element
        /// </summary>
        [DefaultValue(0)]
        [Category(ResourceStrings.Schedule), NodeRelation(typeof (Reader8001Schedule))]
        public int AreaArmedScheduleId { get; set; }

        /// <summary>
        /// Area disarmed schedule identifier - Reference to Reader8001Schedule configuration element
        /// </summary>
        [DefaultValue(0)]
        [Category(ResourceStrings.Schedule), NodeRelation(typeof (Reader8001Schedule))]
        public int AreaDisarmedScheduleId { get; set; }

        /// <summary>
        /// Area restricted schedule identifier - Reference to Reader8001Schedule configuration element
        /// </summary>
        [DefaultValue(0)]
        [Category(ResourceStrings.Schedule), NodeRelation(typeof (Reader8001Schedule))]
        public int AreaRestrictedScheduleId { get; set; }

        /// <summary>
        /// Area submode schedule identifier - Reference to Reader8001Schedule configuration element
        /// </summary>
        [DefaultValue(0)]
        [Category(ResourceStrings.Schedule), NodeRelation(typeof (Reader8001Schedule))]
        public int AreaSubModeScheduleId { get; set; }

        /// <summary>
        /// Deny access when the area is armed
        /// </summary>
        [Category(ResourceStrings.Area), DefaultValue(true)]
        public bool NoAccessWhenArmed { get; set; }

        /// <summary>
        /// Whether a swipe is required to disarm the area
        /// </summary>
        [Category(ResourceStrings.Area), DefaultValue(true)]
        public bool AccessToDisarm { get; set; }

        /// <summary>
        /// Whether a second swipe is required to fully activate arming
        /// </summary>
        [Category(ResourceStrings.Area), DefaultValue(false)]
        public bool DualSwipeToArm { get; set; }

        /// <summary>
        /// Enable support for virtual cards
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(false)]
        public bool EnableVirtualCards { get; set; }

        /// <summary>
        /// Reader card format assigned at controller build time. This is read only and is only used by the software for translation and assignment validation
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(ReaderFormat.Unspecified)]
        public ReaderFormat Format { get; set; }
    }
}
