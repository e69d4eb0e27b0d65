/*
 * Holds one door's settings as plain auto-properties, each tagged with metadata: a default value,
 * often an allowed range, a display category, and for timers a seconds or milliseconds display
 * hint. Integer properties marked with a node relation store the Id of another configuration
 * object of the named type, not the object itself. The class has no logic of its own, and
 * DefaultValueAttribute does not assign anything, so the attributes only matter to code that reads
 * them.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;
    using System.ComponentModel;
    using Core.Contracts;
    using Core.Attributes;
    using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

    /// <summary>
    /// Overrides Id from DoorConfigurationBase only to attach its own default of 1 and range of 1
    /// to 64. Category here binds to the Solrovia attribute through the using alias, not to the
    /// System.ComponentModel attribute of the same name.
    /// </summary>
    public class Door8001Configuration : DoorConfigurationBase
    {
        [DefaultValue(1)]
        [Range(1, 64)]
        public override int Id { get; set; }

        [DefaultValue(1)]
        [Category("Installation")]
        public int PointNumberOnParent { get; set; }

        /// <summary>
        /// ReaderInId and ReaderOutId both refer to Reader8001Configuration entries by Id, and
        /// nothing in this class stops them holding the same value.
        /// </summary>
        [DefaultValue(0)]
        [Category("Installation")]
        [NodeRelation(typeof(Reader8001Configuration))]
        public int ReaderInId { get; set; }

        [DefaultValue(0)]
        [Category("Installation")]
        [NodeRelation(typeof(Reader8001Configuration))]
        public int ReaderOutId { get; set; }

        [DefaultValue(0)]
        [Category("Egress")]
        [NodeRelation(typeof(BasicSchedule))]
        public int EgressScheduleId { get; set; }


        [DefaultValue(false)]
        [Category("Egress")]
        public bool EgressWhenBlocked { get; set; }

        /// <summary>
        /// The "0000" default is metadata only, so a newly constructed instance has CommonCode null
        /// until something applies the default or assigns a value.
        /// </summary>
        [Category("Administration")]
        [DefaultValue("0000")]
        public string CommonCode { get; set; }

        /// <summary>
        /// The TimeSpan timers are given int defaults and ranges, so turning those numbers into
        /// TimeSpan values is left to whatever reads the attributes. Here the default of 5000 lies
        /// inside 1000 to 60000.
        /// </summary>
        [DefaultValue(5000)]
        [Range(1000, 60000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Category("Administration")]
        public TimeSpan StrikeTime { get; set; }

        [DefaultValue(60000)]
        [Range(1000, 300000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Category("Administration")]
        public TimeSpan ShuntTime { get; set; }

        /// <summary>
        /// ExtendedTime and WarningTime are the only door timers whose range starts at 0 rather
        /// than 1000.
        /// </summary>
        [DefaultValue(15000)]
        [Range(0, 300000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Category("Administration")]
        public TimeSpan ExtendedTime { get; set; }

        /// <summary>
        /// The class does not tie the timers to each other. The 45000 default here and the 55000
        /// default for WarningTime sit in separate, unlinked ranges.
        /// </summary>
        [DefaultValue(45000)]
        [Range(1000, 300000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Category("Administration")]
        public TimeSpan EmbarrassmentTime { get; set; }

        [DefaultValue(55000)]
        [Range(0, 300000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Seconds)]
        [Category("Administration")]
        public TimeSpan WarningTime { get; set; }

        /// <summary>
        /// WarningOutputId and NightLockOutputId both refer to Output8001Configuration entries by
        /// Id.
        /// </summary>
        [Category("Installation")]
        [DefaultValue(0)]
        [NodeRelation(typeof(Output8001Configuration))]
        public int WarningOutputId { get; set; }

        [DefaultValue(SpareOutputOperation.None)]
        [Category("Installation")]
        public SpareOutputOperation SpareOutputOperation { get; set; }

        [DefaultValue(0)]
        [Category("AdvancedInstallation")]
        [NodeRelation(typeof(BasicSchedule))]
        public int NightLockScheduleId { get; set; }

        [DefaultValue(0)]
        [Category("AdvancedInstallation")]
        [NodeRelation(typeof(Output8001Configuration))]
        public int NightLockOutputId { get; set; }

        /// <summary>
        /// The six Invert flags are independent booleans, and each defaults to false.
        /// </summary>
        [DefaultValue(false)]
        [Category("AdvancedInstallation")]
        public bool InvertStrikeOutput { get; set; }

        [DefaultValue(false)]
        [Category("AdvancedInstallation")]
        public bool InvertSpareOutput { get; set; }

        [DefaultValue(false)]
        [Category("AdvancedInstallation")]
        public bool InvertDoorInput { get; set; }

        [DefaultValue(false)]
        [Category("AdvancedInstallation")]
        public bool InvertEgressInput { get; set; }

        [DefaultValue(false)]
        [Category("AdvancedInstallation")]
        public bool InvertStrikeInput { get; set; }

        [DefaultValue(false)]
        [Category("AdvancedInstallation")]
        public bool InvertSpareInput { get; set; }

        [DefaultValue(false)]
        [Category("AdvancedInstallation")]
        public bool MultipleStrikeActivation { get; set; }

        /// <summary>
        /// The four debounce timers share a 0 to 1500 range and a default of 200, and they are
        /// displayed in milliseconds, unlike the seconds display of the administration timers.
        /// </summary>
        [DefaultValue(200)]
        [Range(0, 1500)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Milliseconds)]
        [Category("AdvancedInstallation")]
        public TimeSpan DoorContactDebounceTime { get; set; }

        [DefaultValue(200)]
        [Range(0, 1500)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Milliseconds)]
        [Category("AdvancedInstallation")]
        public TimeSpan EgressContactDebounceTime { get; set; }

        [DefaultValue(200)]
        [Range(0, 1500)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Milliseconds)]
        [Category("AdvancedInstallation")]
        public TimeSpan StrikeInputDebounceTime { get; set; }

        [DefaultValue(200)]
        [Range(0, 1500)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Milliseconds)]
        [Category("AdvancedInstallation")]
        public TimeSpan SpareInputDebounceTime { get; set; }

        [DefaultValue(false)]
        [Category("AdvancedInstallation")]
        public bool LatchDoorAlarms { get; set; }


        [DefaultValue(false)]
        [Category("Egress")]
        public bool AutoEgress { get; set; }

        [DefaultValue(false)]
        [Category("Egress")]
        public bool PermanentStrikeOnEgress { get; set; }

        [DefaultValue(false)]
        [Category("Egress")]
        public bool ShuntOnlyOnEgress { get; set; }


        [DefaultValue(false)]
        [Category("AdvancedInstallation")]
        public bool NoStrikeOnExit { get; set; }


        [DefaultValue(false)]
        [Category("Installation")]
        public bool AllowMultipleSwipes { get; set; }

        [DefaultValue(true)]
        [Category("Installation")]
        public bool EnableTroubleAlarms { get; set; }

        [DefaultValue(false)]
        [Category("Installation")]
        public bool InterlockPassback { get; set; }

        /// <summary>
        /// AjarBypassModes and ForcedBypassModes both default to AlarmAreaModes.Disarmed.
        /// </summary>
        [DefaultValue(AlarmAreaModes.Disarmed)]
        [Category("Installation")]
        public AlarmAreaModes AjarBypassModes { get; set; }

        [DefaultValue(AlarmAreaModes.Disarmed)]
        [Category("Installation")]
        public AlarmAreaModes ForcedBypassModes { get; set; }

        [DefaultValue(DoorLockOperation.Normal)]
        [Category("Installation")]
        public DoorLockOperation DoorLockOperation { get; set; }

        [DefaultValue(false)]
        [Category("Installation")]
        public bool ProcessEgressLocally { get; set; }

        [DefaultValue(false)]
        [Category("Installation")]
        public bool EnableDegradedOperation { get; set; }
    }
}
