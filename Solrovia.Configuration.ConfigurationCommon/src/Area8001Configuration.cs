using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Configuration for one Area8001 area: Id, schedules, entry and exit delays, reminders and
    /// alarm behaviour, with defaults and limits declared by attributes on each property.
    /// </summary>
    [SuppressMessage("StyleCop.CSharp.MaintainabilityRules", "SA1402:FileMayOnlyContainASingleClass", Justification = "Partials")]
    public class Area8001Configuration : AreaConfigurationBase
    {
        /// <summary>
        /// Unique identifier - location portion
        /// </summary>
        [DefaultValue(1)]
        [Range(1, 32)]
        public override int Id { get; set; }

        /// <summary>
        /// Area type - Normal of Access Transit
        /// </summary>
        [Category(ResourceStrings.Installation), DefaultValue(AlarmAreaType.Normal)]
        public AlarmAreaType AreaType { get; set; }

        /// <summary>
        /// Whether access is allowed outside the scheduled hours
        /// </summary>
        [Category(ResourceStrings.Schedule)]
        public bool AllowOutsideHours { get; set; }

        /// <summary>
        /// Whether any late to open alarms are to be generated if normal access is not given during the normal schedule
        /// </summary>
        [Category(ResourceStrings.Schedule), DefaultValue(false)]
        public bool EnableLateToOpen { get; set; }

        /// <summary>
        /// Whether any late to close alarms are to be generated if restricted zone does not finish during the disarmed schedule
        /// </summary>
        [Category(ResourceStrings.Schedule), DefaultValue(false)]
        public bool EnableLateToClose { get; set; }

        /// <summary>
        /// Enable the restricted schedule parameters
        /// </summary>
        [Category(ResourceStrings.Schedule)]
        public bool UseRestrictedAccessDuration { get; set; }

        /// <summary>
        /// Normal schedule identifier - Reference to AreaSchedule configuration element
        /// </summary>
        [Category(ResourceStrings.Schedule), DefaultValue(0), NodeRelation(typeof (AreaSchedule))]
        public int NormalScheduleId { get; set; }

        /// <summary>
        /// Automatic Teller machine schedule identifier - Reference to AreaSchedule configuration element
        /// </summary>
        [Category(ResourceStrings.Schedule), DefaultValue(0), NodeRelation(typeof (AreaSchedule))]
        public int AtmScheduleId { get; set; }

        /// <summary>
        /// Cleaner schedule identifier - Reference to AreaSchedule configuration element
        /// </summary>
        [Category(ResourceStrings.Schedule), DefaultValue(0), NodeRelation(typeof (AreaSchedule))]
        public int CleanerScheduleId { get; set; }

        /// <summary>
        /// Guard room schedule identifier - Reference to AreaSchedule configuration element
        /// </summary>
        [Category(ResourceStrings.Schedule), DefaultValue(0), NodeRelation(typeof (AreaSchedule))]
        public int GuardScheduleId { get; set; }

        /// <summary>
        /// Auxiliary1 schedule identifier - Reference to AreaSchedule configuration element
        /// </summary>
        [Category(ResourceStrings.Schedule), DefaultValue(0), NodeRelation(typeof (AreaSchedule))]
        public int Auxiliary1ScheduleId { get; set; }

        /// <summary>
        /// Auxiliary2 schedule identifier - Reference to AreaSchedule configuration element
        /// </summary>
        [Category(ResourceStrings.Schedule), DefaultValue(0), NodeRelation(typeof (AreaSchedule))]
        public int Auxiliary2ScheduleId { get; set; }

        /// <summary>
        /// Duration of the normal schedule
        /// </summary>
        [Category(ResourceStrings.Schedule), DefaultValue(0), Range(0, 86400000), TimeSpanDisplay(TimeSpanDisplayOption.HoursMinutesAndSeconds)]
        public TimeSpan NormalScheduleDuration { get; set; }

        /// <summary>
        /// Duration of the Automatic Teller machine schedule
        /// </summary>
        [Category(ResourceStrings.Schedule), DefaultValue(1800000), Range(0, 86400000), TimeSpanDisplay(TimeSpanDisplayOption.HoursMinutesAndSeconds)]
        public TimeSpan AtmScheduleDuration { get; set; }

        /// <summary>
        /// Duration of the cleaner schedule
        /// </summary>
        [Category(ResourceStrings.Schedule), DefaultValue(3600000), Range(0, 86400000), TimeSpanDisplay(TimeSpanDisplayOption.HoursMinutesAndSeconds)]
        public TimeSpan CleanerScheduleDuration { get; set; }

        /// <summary>
        /// Duration of the guard schedule
        /// </summary>
        [Category(ResourceStrings.Schedule), DefaultValue(1800000), Range(0, 86400000), TimeSpanDisplay(TimeSpanDisplayOption.HoursMinutesAndSeconds)]
        public TimeSpan GuardScheduleDuration { get; set; }

        /// <summary>
        /// Duration of the auxiliary1 schedule
        /// </summary>
        [Category(ResourceStrings.Schedule), DefaultValue(1800000), Range(0, 86400000), TimeSpanDisplay(TimeSpanDisplayOption.HoursMinutesAndSeconds)]
        public TimeSpan Auxiliary1ScheduleDuration { get; set; }

        /// <summary>
        /// Duration of the auxiliary2 schedule
        /// </summary>
        [Category(ResourceStrings.Schedule), DefaultValue(1800000), Range(0, 86400000), TimeSpanDisplay(TimeSpanDisplayOption.HoursMinutesAndSeconds)]
        public TimeSpan Auxiliary2ScheduleDuration { get; set; }

        /// <summary>
        /// Temporary schedule identifier - Reference to AreaSchedule configuration element
        /// </summary>
        [Category(ResourceStrings.Schedule), DefaultValue(0), NodeRelation(typeof (AreaSchedule))]
        public int TemporaryScheduleId { get; set; }

        /// <summary>
        /// Temporary schedule start time
        /// </summary>
        [DefaultValue(typeof (DateTime), "2000/1/1")]
        [Category(ResourceStrings.Schedule)]
        public DateTime TemporaryScheduleStart { get; set; }

        /// <summary>
        /// Temporary schedule finish time
        /// </summary>
        [DefaultValue(typeof (DateTime), "2000/1/1")]
        [Category(ResourceStrings.Schedule)]
        public DateTime TemporaryScheduleStop { get; set; }

        /// <summary>
        /// Whether this area reports to the site
        /// </summary>
        [Category(ResourceStrings.Installation), DefaultValue(false)]
        public bool LocalReporting { get; set; }

        /// <summary>
        /// List of linked area identifiers.
        /// </summary>
        /// <remarks>
        /// The arming of this area requires all the other areas linked to this are to be disarmed.
        /// </remarks>
        [Category(ResourceStrings.Installation), DefaultValue(null), NodeRelation(typeof (Area8001Configuration))]
        public int[] LinkedAreaIds { get; set; }

        /// <summary>
        /// Grace time when arming the area before it becomes armed
        /// </summary>
        [Category(ResourceStrings.Installation), DefaultValue(15000), TimeSpanDisplay(TimeSpanDisplayOption.SecondsAndMilliseconds), Range(0, 255000)]
        public TimeSpan EntryDelay1 { get; set; }

        /// <summary>
        /// Entry delay 2 time
        /// </summary>
        [Category(ResourceStrings.Installation), DefaultValue(15000), TimeSpanDisplay(TimeSpanDisplayOption.SecondsAndMilliseconds), Range(0, 255000)]
        public TimeSpan EntryDelay2 { get; set; }

        /// <summary>
        /// Grace time to depart the area after arming
        /// </summary>
        [Category(ResourceStrings.Installation), DefaultValue(15000), TimeSpanDisplay(TimeSpanDisplayOption.SecondsAndMilliseconds), Range(0, 255000)]
        public TimeSpan ExitDelay1 { get; set; }

        /// <summary>
        /// Exit delay 2 time
        /// </summary>
        [Category(ResourceStrings.Installation), DefaultValue(15000), Range(0, 255000), TimeSpanDisplay(TimeSpanDisplayOption.SecondsAndMilliseconds)]
        public TimeSpan ExitDelay2 { get; set; }

        /// <summary>
        /// Display reminders to specific card users
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(AlarmUserType.Undefined)]
        public AlarmUserType UserTypeReminder { get; set; }

        /// <summary>
        /// Duration of user reminder notification
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(600000), Range(10 * 60000, 100 * 60000), TimeSpanDisplay(TimeSpanDisplayOption.HoursMinutesAndSeconds)]
        public TimeSpan UserTypeReminderTime { get; set; }

        /// <summary>
        /// Beep on entry indicator
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(true)]
        public bool BeepOnEntry { get; set; }

        /// <summary>
        /// Beep on exit indicator
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(true)]
        public bool BeepOnExit { get; set; }

        /// <summary>
        /// Beep on warning indicator
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(false)]
        public bool BeepOnWarning { get; set; }

        /// <summary>
        /// Display welcome message
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(true)]
        public bool DisplayWelcomeMessage { get; set; }

        /// <summary>
        /// Warn users at intervals as they approach the unsafe balance and when exceeded
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(false)]
        public bool EnableVaultWarnings { get; set; }

        /// <summary>
        /// Maximum pending alarms from this area. The purpose is to prevent an area that is continually getting alarms as a result of
        /// inputs over its alarm capacity messing up the controller alarm systems
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(2), Range(0, 3)]
        public int PendingAlarmsCount { get; set; }

        /// <summary>
        /// After alarm pending count has been reached, pause after this time to allow the controller tp catchup
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(60000), TimeSpanDisplay(TimeSpanDisplayOption.SecondsAndMilliseconds), Range(0000, 100000)]
        public TimeSpan PendingDelayTime { get; set; }

        /// <summary>
        /// Activate briefcase window option
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(false)]
        public bool UseBriefcaseWindow { get; set; }

        /// <summary>
        /// Enable alarm confirmation
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(false)]
        public bool AlarmConfirmArea { get; set; }

        /// <summary>
        /// Enable area ambush factor to activate
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(false)]
        public bool AmbushArea { get; set; }

        /// <summary>
        /// Configure keypad texts
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(AreaCustomTextOptions.None)]
        public AreaCustomTextOptions AreaCustomTexts { get; set; }

        /// <summary>
        /// This feature is a disable for contact ID and SIA on a per area basis
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(false)]
        public bool NoContactIdSiaReporting { get; set; }

        /// <summary>
        /// Enable automatically arming of the area - requires the command line argument
        /// </summary>
        [Category(ResourceStrings.Installation), DefaultValue(false)]
        public bool AutoArmArea { get; set; }

        /// <summary>
        /// Enable automatically disarming of the area - requires the command line argument
        /// </summary>
        [Category(ResourceStrings.Installation), DefaultValue(false)]
        public bool AutoDisarmArea { get; set; }

        /// <summary>
        /// Extended time - requires the command line argument
        /// </summary>
        [Category(ResourceStrings.Schedule), DefaultValue(0), Range(0, 86400000), TimeSpanDisplay(TimeSpanDisplayOption.HoursMinutesAndSeconds)]
        public TimeSpan ExtendedTime { get; set; }

        /// <summary>
        /// Enable the force disarmed alarm to turn off 
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(false)]
        public bool UseF3Key { get; set; }

        /// <summary>
        /// Enable the force arming to be ignored
        /// </summary>
        [Category(ResourceStrings.Advanced), DefaultValue(false)]
        public bool UseF4Key { get; set; }

        /// <summary>
        /// Access level of the reader
        /// </summary>
        [Category(ResourceStrings.SecurityLevel), DefaultValue(0)]
        public int SecurityLevel { get; set; }
    }
}
