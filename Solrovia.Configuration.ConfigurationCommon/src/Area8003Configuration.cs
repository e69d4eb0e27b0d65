namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;
    using System.ComponentModel;

    using Solrovia.Core.Attributes;
    using Solrovia.Core.Contracts;
	using Solrovia.Core;
	using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// Configuration for area 8003.
    /// </summary>
    public class Area8003Configuration : AreaConfigurationBase
    {
        /// <summary>
        /// The maximum entry or exit delay time in seconds.
        /// </summary>
        public const int MaximumEntryExitDelayInSeconds = 3600;

        /// <summary>
        ///  Gets or sets the identifier for the schedule that determines whether this area is triggered during
        /// the scheduled period.
        /// </summary>
        [Category("Schedules", Order = 4, CategoryFieldOrder = 1)]
        [DisplayList(true)]
        [DefaultValue(0)]
        [NodeRelation(typeof(AreaSchedule))]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Areas, 1)]
		[UnisonDisplay(UnisonDisplayCategory.Behaviour, UnisonDisplaySubCategory.GeneralControl, Order=1)]
        public int NormalScheduleId { get; set; }

        /// <summary>
        /// Gets or sets the entry alarm delay duration 1 in seconds.
        /// </summary>
        [Category("Installation", Order = 5, CategoryOrder = 2, CategoryFieldOrder = 3)]
        [ComplianceLevelDefaultValue(30000, ComplianceLevel.Grade2)]
        [ComplianceLevelTimeSpanRange(25000, 30000, ComplianceLevel.Grade2)]
        [ComplianceLevelDefaultValue(30000, ComplianceLevel.Grade3)]
        [ComplianceLevelTimeSpanRange(25000, 30000, ComplianceLevel.Grade3)]
        [DefaultValue(25000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
		[TimeSpanRange(0, MaximumEntryExitDelayInSeconds * ConfigurationUtilities.MillisecondsPerSecond)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Areas, 3)]
		[UnisonDisplay(UnisonDisplayCategory.Timers, UnisonDisplaySubCategory.EntryExitDelays, Order=3)]
        public TimeSpan EntryDelay1 { get; set; }
        
        /// <summary>
        /// Gets or sets the entry alarm delay duration 2 in seconds.
        /// </summary>
        [Category("Installation", CategoryFieldOrder = 5)]
        [ComplianceLevelDefaultValue(15000, ComplianceLevel.Grade2)]
        [ComplianceLevelTimeSpanRange(5000, 15000, ComplianceLevel.Grade2)]
        [ComplianceLevelDefaultValue(15000, ComplianceLevel.Grade3)]
        [ComplianceLevelTimeSpanRange(5000, 15000, ComplianceLevel.Grade3)]
        [DefaultValue(5000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
		[TimeSpanRange(0, MaximumEntryExitDelayInSeconds * ConfigurationUtilities.MillisecondsPerSecond)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Areas, 4)]
		[UnisonDisplay(UnisonDisplayCategory.Timers, UnisonDisplaySubCategory.EntryExitDelays, Order=4)]
        public TimeSpan EntryDelay2 { get; set; }
        
        /// <summary>
        /// Gets or sets the exit alarm delay duration 1 in seconds.
        /// </summary>
        [Category("Installation", CategoryFieldOrder = 4)]
        [DefaultValue(10000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
		[TimeSpanRange(0, MaximumEntryExitDelayInSeconds * ConfigurationUtilities.MillisecondsPerSecond)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Areas, 5)]
		[UnisonDisplay(UnisonDisplayCategory.Timers, UnisonDisplaySubCategory.ExitDelays, Order=6)]
        public TimeSpan ExitDelay1 { get; set; }

        /// <summary>
        /// Gets or sets the exit alarm delay duration 2 in seconds.
        /// </summary>
        [Category("Installation", CategoryFieldOrder = 6)]
        [DefaultValue(10000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
		[TimeSpanRange(0, MaximumEntryExitDelayInSeconds * ConfigurationUtilities.MillisecondsPerSecond)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Areas, 6)]
		[UnisonDisplay(UnisonDisplayCategory.Timers, UnisonDisplaySubCategory.ExitDelays, Order=7)]
        public TimeSpan ExitDelay2 { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a beep is sounded when in the alarm entry state (during the entry
        /// delay).
        /// </summary>
        [Category("Advanced", Order = 6, IsAdvancedProperty = true, CategoryFieldOrder = 7)]
        [DefaultValue(true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Areas, 7)]
		[UnisonDisplay(UnisonDisplayCategory.Timers, UnisonDisplaySubCategory.EntryExitDelays, Order=5)]
        public bool BeepOnEntry { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether a beep is sounded when in the alarm exit state (during
        /// the exit delay).
        /// </summary>
        [Category("Advanced", IsAdvancedProperty = true, CategoryFieldOrder = 8)]
        [DefaultValue(true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Areas, 8)]
		[UnisonDisplay(UnisonDisplayCategory.Timers, UnisonDisplaySubCategory.ExitDelays, Order=8)]
        public bool BeepOnExit { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the area is automatically armed when an automatic arm condition
        /// is met while the area is disarmed.
        /// </summary>
        [Category("Installation", CategoryFieldOrder = 2)]
        [DefaultValue(true)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Areas, 2)]
		[UnisonDisplay(UnisonDisplayCategory.Behaviour, UnisonDisplaySubCategory.GeneralControl, Order=2)]
        public bool AutoArmArea { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the alarm confirmation time is enabled or not.
        /// </summary>
        [Category("AlarmConfirmation", Order = 7, CategoryOrder = 3)]
        [DefaultValue(false)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AreasAlarmConfirmation, 1)]
		[UnisonDisplay(UnisonDisplayCategory.Inputs, UnisonDisplaySubCategory.AlarmVerification, Order=9)]
        public bool EnableAlarmConfirmationTime { get; set; }

        /// <summary>
        /// Gets or sets the area alarm confirmation time (in minutes) when the area is armed. Corresponds to the time in
        /// which if the alarm input is followed by another alarm input, an alarm confirmation event occurs.
        /// </summary>
        [Category("AlarmConfirmation", IsAdvancedProperty = true)]
        [DefaultValue(30 * ConfigurationUtilities.MillisecondsPerMinute)]
		[TimeSpanRange(30 * ConfigurationUtilities.MillisecondsPerMinute, 60 * ConfigurationUtilities.MillisecondsPerMinute)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AreasAlarmConfirmation, 2)]
		[UnisonDisplay(UnisonDisplayCategory.Inputs, UnisonDisplaySubCategory.AlarmVerification, Order=10)]
        public TimeSpan ArmedAreaAlarmConfirmationTimeout { get; set; }

        /// <summary>
        /// Gets or sets the area alarm confirmation time (in hours) when the area is disarmed. Corresponds to the time in
        /// which if the alarm input is followed by another alarm input, an alarm confirmation event occurs.
        /// </summary>
        [Category("AlarmConfirmation", IsAdvancedProperty = true)]
        [DefaultValue(8 * ConfigurationUtilities.MillisecondsPerHour)]
		[TimeSpanRange(8 * ConfigurationUtilities.MillisecondsPerHour, 20 * ConfigurationUtilities.MillisecondsPerHour)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Hours)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AreasAlarmConfirmation, 3)]
		[UnisonDisplay(UnisonDisplayCategory.Inputs, UnisonDisplaySubCategory.AlarmVerification, Order=11)]
        public TimeSpan DisarmedAreaAlarmConfirmationTimeout { get; set; }

        /// <summary>
        /// Gets or sets the duration in which the area entry delay will be extended by if an 'Request to Exit' input or
        /// door exit occurred before the end of the entry delay.
        /// </summary>
        [Category("Timer", Order = 8, IsAdvancedProperty = true, CategoryOrder = 4)]
        [DefaultValue(30 * ConfigurationUtilities.MillisecondsPerSecond)]
		[TimeSpanRange(30 * ConfigurationUtilities.MillisecondsPerSecond, 120 * ConfigurationUtilities.MillisecondsPerSecond)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AreasTimer, 2)]
		[UnisonDisplay(UnisonDisplayCategory.Inputs, UnisonDisplaySubCategory.EntryDelayExtension, Order = 13)]
        public TimeSpan DurationToExtendEntryDelayBy { get; set; }

        /// <summary>
        /// Gets or sets the method of how the entry delay time is to be handled when the Request to Exit input or a door
        /// exit is detected before entry delay has expired.
        /// </summary>
        [DefaultValue(EntryDelayExtensionType.Type0)]
        [Category("Timer", IsAdvancedProperty = true)]
        [ComplianceLevelDefaultValue(EntryDelayExtensionType.Type2, ComplianceLevel.Grade3)]
        [ComplianceLevelDefaultValue(EntryDelayExtensionType.Type2, ComplianceLevel.Grade2)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.AreasTimer, 1)]
		[UnisonDisplay(UnisonDisplayCategory.Inputs, UnisonDisplaySubCategory.EntryDelayExtension, Order = 12)]
        public EntryDelayExtensionType EntryDelayExtensionType { get; set; }

        /// <summary>
        /// Gets or sets the number of times the automatic arm time delay will be executed when an automatic arm condition is met.
        /// </summary>
        [Category("Installation", CategoryFieldOrder = 7)]
        [DefaultValue(AutomaticArmDelayCount.Count0)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Areas, 10)]
		[UnisonDisplay(UnisonDisplayCategory.Behaviour, UnisonDisplaySubCategory.GeneralControl, Order=3)]
        public AutomaticArmDelayCount AutomaticArmDelayCount { get; set; }

        /// <summary>
        /// Gets or sets the Duration to delay the automatically starting the arming sequence when as automatic arm condition is met.
        /// </summary>
        [Category("Installation", CategoryFieldOrder = 8)]
        [DefaultValue(30 * ConfigurationUtilities.MillisecondsPerMinute)]
		[TimeSpanRange(0, 24 * ConfigurationUtilities.MillisecondsPerHour)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Areas, 11)]
		[UnisonDisplay(UnisonDisplayCategory.Behaviour, UnisonDisplaySubCategory.GeneralControl, Order=4)]
        public TimeSpan AutomaticArmDelayDuration { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the area is to always arm when an automatic arm condition is met
        /// regardless of the exit door automatic arm door state.
        /// </summary>
        [Category("Installation", CategoryFieldOrder = 9)]
        [DefaultValue(false)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Areas, 12)]
        public bool AlwaysArm { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether the area is to always disarm based on the configured schedule.
        /// </summary>
        [Category("Installation", CategoryFieldOrder = 10)]
        [DefaultValue(false)]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Areas, 13)]
        public bool AlwaysDisarm { get; set; }

        /// <summary>
        /// Gets or sets the IDs of the areas this area follows.
        /// </summary>
        [Category("Installation", CategoryFieldOrder = 11)]
        [DisplayList(true)]
        [NodeRelation(typeof(Area8003Configuration))]
        [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Areas, 14)]
        public int[] AreaModeFollows { get; set; }
    }
}
