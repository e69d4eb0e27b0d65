/*
 * Holds the settings for one elevator: the reader, schedule and area that control it, and the
 * floors it serves. It also covers the elevator controller and floor monitor devices it uses, an
 * HLI serial port, floor-selection reporting and apartment mode. Like the other configuration
 * types, it is made of attributed properties only, and relations to other nodes are stored as
 * integer Ids.
 */
using System;
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;




namespace Solrovia.Configuration.ConfigurationCommon
{
    /// <summary>
    /// Declares Reader8001Configuration as a child type with the number 1, alongside the single
    /// ReaderId relation below.
    /// </summary>
    [ChildCount(typeof(Reader8001Configuration), 1)]
    public class Elevator8001Configuration : ElevatorConfigurationBase
    {
        /// <summary>
        /// Gets or sets the Id.
        /// </summary>
        /// <value>
        /// The Id.
        /// </value>
        [DefaultValue(1)]
        [Range(1, 64)]
        public override int Id { get; set; }

        [DefaultValue(0)]
        [NodeRelation(typeof(Reader8001Configuration))]
        [Category("Installation")]
        public int ReaderId { get; set; }

        [DefaultValue(0)]        
        [Category("Installation")]
        [NodeRelation(typeof(Reader8001Schedule))]
        public int ScheduleId { get; set; }

        /// <summary>
        /// The only relation in this class with a declared Range, 1 to 32, and the only one with a
        /// default of 1 rather than 0.
        /// </summary>
        [DefaultValue(1)]
        [Range(1, 32)]
        [NodeRelation(typeof(Area8001Configuration))]
        [Category("Installation")]
        public int AreaId { get; set; }

        /// <summary>
        /// Held as an array, so one elevator can relate to several ElevatorFloor8001Configuration
        /// nodes; the declared default is null.
        /// </summary>
        [DefaultValue(null)]
        [Category("Installation")]
        [NodeRelation(typeof(ElevatorFloor8001Configuration))]
        public int[] FloorIds { get; set; }

        /// <summary>
        /// This and the seven controller properties after it all point to Device1065ECConfiguration
        /// nodes and differ only in name.
        /// </summary>
        [DefaultValue(null)]
        [Category("Installation")]
        [NodeRelation(typeof(Device1065ECConfiguration))]
        public int ElevatorController1To16Id { get; set; }

        [DefaultValue(null)]
        [Category("Installation")]
        [NodeRelation(typeof(Device1065ECConfiguration))]
        public int ElevatorController17To32Id { get; set; }

        [DefaultValue(null)]
        [Category("Installation")]
        [NodeRelation(typeof(Device1065ECConfiguration))]
        public int ElevatorController33To48Id { get; set; }

        [DefaultValue(null)]
        [Category("Installation")]
        [NodeRelation(typeof(Device1065ECConfiguration))]
        public int ElevatorController49To64Id { get; set; }

        [DefaultValue(null)]
        [Category("Installation")]
        [NodeRelation(typeof(Device1065ECConfiguration))]
        public int ElevatorController65To80Id { get; set; }

        [DefaultValue(null)]
        [Category("Installation")]
        [NodeRelation(typeof(Device1065ECConfiguration))]
        public int ElevatorController81To96Id { get; set; }

        [DefaultValue(null)]
        [Category("Installation")]
        [NodeRelation(typeof(Device1065ECConfiguration))]
        public int ElevatorController97To112Id { get; set; }

        [DefaultValue(null)]
        [Category("Installation")]
        [NodeRelation(typeof(Device1065ECConfiguration))]
        public int ElevatorController113To128Id { get; set; }

        /// <summary>
        /// Points to a Device1065EFMConfiguration node, which is a different device type from the
        /// controllers above.
        /// </summary>
        [DefaultValue(null)]
        [Category("Installation")]
        [NodeRelation(typeof(Device1065EFMConfiguration))]
        public int ElevatorFloorMonitor1To48Id { get; set; }

        /// <summary>
        /// Together with EnableHliCommands this forms the Elevator HLI group; HLI commands are
        /// declared enabled by default.
        /// </summary>
        [DefaultValue(0)]
        [NodeRelation(typeof(Port8001RS232ElevatorHliConfiguration))]
        [Category("Elevator HLI")]
        public int PortId { get; set; }

        [DefaultValue(true)]
        [Category("Elevator HLI")]
        public bool EnableHliCommands { get; set; }

        /// <summary>
        /// Declares OpenAndSecureFloors as the default, and FloorSelectedReportingScheduleId ties
        /// this reporting to a BasicSchedule node.
        /// </summary>
        [DefaultValue(ElevatorFloorSelectedReporting.OpenAndSecureFloors)]
        [Category("Elevator Reporting")]
        public ElevatorFloorSelectedReporting FloorSelectedReporting { get; set; }

        [DefaultValue(0)]
        [Category("Elevator Reporting")]
        [NodeRelation(typeof(BasicSchedule))]
        public int FloorSelectedReportingScheduleId { get; set; }

        [DefaultValue(false)]
        [Category("Elevator Reporting")]
        public bool EnableFloorMonitoring { get; set; }

        [DefaultValue(false)]
        [Category("Apartment Mode")]
        public bool EnableApartmentMode { get; set; }

        /// <summary>
        /// Grouped with EnableApartmentMode, with a declared default of 60000 within a range of
        /// 1000 to 255000. The unit of these integers is left to the code that reads the
        /// attributes.
        /// </summary>
        [DefaultValue(60000)]
        [Range(1000, 255000)]
        [TimeSpanDisplay(TimeSpanDisplayOption.Minutes)]
        [Category("Apartment Mode")]
        public TimeSpan FloorAccessTime { get; set; }
    }
}
