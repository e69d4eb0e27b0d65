/*
 * Holds the settings for one Aperio door: its position on the parent, its reader, schedules and
 * outputs, its egress and alarm behaviour, and its strike, shunt, extended and warning timings.
 * The properties carry only attribute metadata for defaults, ranges, display grouping and node
 * relations. No logic runs here, so the code that reads those attributes is what applies them.
 */
using System;
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;


namespace Solrovia.Configuration.ConfigurationCommon
{
    public class DoorAperioConfiguration : DoorConfigurationBase
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>
        /// The identifier.
        /// </value>
        [DefaultValue(1)]
        [Range(1, 256)]
        public override int Id { get; set; }

        /// <summary>
        /// Position of the door on its parent, declared as 1 to 8.
        /// </summary>
        [DefaultValue(1)]
        [Category("Installation")]
        [Range(1, 8)]
        public int PointNumberOnParent { get; set; }

        /// <summary>
        /// Node relations store the related configuration's Id as a plain int, and the relations in
        /// this class declare 0 as their default.
        /// </summary>
        [DefaultValue(0)]
        [Category("Installation")]
        [NodeRelation(typeof(ReaderAperioConfiguration))]
        public int ReaderId { get; set; }

        [DefaultValue(0)]
        [Category("Egress")]
        [NodeRelation(typeof(BasicSchedule))]
        public int EgressScheduleId { get; set; }

        [DefaultValue(false)]
        [Category("Egress")]
        public bool EgressWhenBlocked { get; set; }

        /// <summary>
        /// Kept as a string, so a default such as 0000 keeps its leading zeros.
        /// </summary>
        [Category("Administration")]
        [DefaultValue("0000")]
        public string CommonCode { get; set; }

        /// <summary>
        /// The timing defaults and ranges are plain integers on TimeSpan properties, so their unit
        /// depends on the code that reads the attributes. The strike range of 1000 to 60000 is the
        /// narrowest of the four timings.
        /// </summary>
        [DefaultValue(5000)]
        [Range(1000, 60000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Category("Administration")]
        public TimeSpan StrikeTime { get; set; }

        [DefaultValue(60000)]
        [Range(1000, 300000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Category("Administration")]
        public TimeSpan ShuntTime { get; set; }

        /// <summary>
        /// Extended and warning times may be 0, unlike strike and shunt times, whose ranges start
        /// at 1000.
        /// </summary>
        [DefaultValue(15000)]
        [Range(0, 300000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Category("Administration")]
        public TimeSpan ExtendedTime { get; set; }

        /// <summary>
        /// The declared default of 55000 is 5000 below the ShuntTime default of 60000.
        /// </summary>
        [DefaultValue(55000)]
        [Range(0, 300000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Category("Administration")]
        public TimeSpan WarningTime { get; set; }
        
        /// <summary>
        /// Links to an Output8001Configuration node, as NightLockOutputId does.
        /// </summary>
        [DefaultValue(0)]
        [Category("Installation")]
        [NodeRelation(typeof(Output8001Configuration))]
        public int WarningOutputId { get; set; }

        [DefaultValue(0)]
        [Category("AdvancedInstallation")]
        [NodeRelation(typeof(BasicSchedule))]
        public int NightLockScheduleId { get; set; }

        [DefaultValue(0)]
        [Category("AdvancedInstallation")]
        [NodeRelation(typeof(Output8001Configuration))]
        public int NightLockOutputId { get; set; }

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

        [DefaultValue(false)]
        [Category("Installation")]
        public bool InterlockPassback { get; set; }

        /// <summary>
        /// Both bypass settings declare AlarmAreaModes.None as their default.
        /// </summary>
        [DefaultValue(AlarmAreaModes.None)]
        [Category("Installation")]
        public AlarmAreaModes AjarBypassModes { get; set; }

        [DefaultValue(AlarmAreaModes.None)]
        [Category("Installation")]
        public AlarmAreaModes ForcedBypassModes { get; set; }

        [DefaultValue(DoorLockOperation.Normal)]
        [Category("Installation")]
        public DoorLockOperation DoorLockOperation { get; set; }
    }
}
