/*
 * Holds one elevator's 8003 settings: links to a reader, schedules, an area, floors, up to eight
 * elevator controllers and a floor monitor, plus reporting and apartment-mode options. Every
 * member is an auto-property, and the integer ids hold Ids of the types named in their
 * NodeRelation attributes. Limits, defaults and display grouping live only in attributes, and the
 * class itself checks nothing. The ChildCount attribute ties the class to Reader8003Configuration
 * with a count of 1.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{

using System;
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

  [ChildCount(typeof(Reader8003Configuration), 1)]
  public class Elevator8003Configuration : ElevatorConfigurationBase
  {
    /// <summary>
    /// Id is limited to 1..64, while AreaId below is limited to 1..32. Both default to 1, inside
    /// their ranges.
    /// </summary>
    [DefaultValue(1), Range(1, 64), UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.Unused, Order = 1)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Identification, 1)]
    public override Int32 Id
    {
      get;
      set;
    }    

    /// <summary>
    /// ReaderId defaults to 0 and declares no Range, unlike Id and AreaId, whose declared ranges
    /// start at 1.
    /// </summary>
    [DefaultValue(0), NodeRelation(typeof(Reader8003Configuration)), Category("Installation"), UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.ElevatorInstallation, Order = 1)]
    public Int32 ReaderId
    {
      get;
      set;
    }

    [DefaultValue(0), Category("Installation"), NodeRelation(typeof(Reader8003Schedule)), UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.ElevatorInstallation, Order = 2)]
    public Int32 ScheduleId
    {
      get;
      set;
    }    
    
    [DefaultValue(1), Range(1, 32), NodeRelation(typeof(Area8003Configuration)), Category("Installation"), UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.ElevatorInstallation, Order = 3)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Identification, 3)]
    public Int32 AreaId
    {
      get;
      set;
    }

    /// <summary>
    /// FloorIds starts null on construction, so readers must handle null as well as an empty array.
    /// Each element refers to an ElevatorFloor8003Configuration, whose Id ranges over 1..128.
    /// </summary>
    [DefaultValue(null), NodeRelation(typeof(ElevatorFloor8003Configuration)), Category("Installation"), UnisonDisplay(UnisonDisplayCategory.Reporting, UnisonDisplaySubCategory.Floors, Order=1)]
    public Int32[] FloorIds
    {
      get;
      set;
    }

    /// <summary>
    /// The eight controller properties below are alike apart from name and Order 1 to 8. The ranges
    /// in their names step by 16 and together span 1 to 128, the same range as
    /// ElevatorFloor8003Configuration.Id. As Int32 values they start at 0 on construction.
    /// </summary>
    [DefaultValue(null), NodeRelation(typeof(Device8501ECConfiguration)), Category("Installation"), UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.ElevatorControllers, Order = 1)]
    public Int32 ElevatorController1To16Id
    {
      get;
      set;
    }

    [DefaultValue(null), NodeRelation(typeof(Device8501ECConfiguration)), Category("Installation"), UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.ElevatorControllers, Order = 2)]
    public Int32 ElevatorController17To32Id
    {
      get;
      set;
    }

    [DefaultValue(null), NodeRelation(typeof(Device8501ECConfiguration)), Category("Installation"), UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.ElevatorControllers, Order = 3)]
    public Int32 ElevatorController33To48Id
    {
      get;
      set;
    }

    [DefaultValue(null), NodeRelation(typeof(Device8501ECConfiguration)), Category("Installation"), UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.ElevatorControllers, Order = 4)]
    public Int32 ElevatorController49To64Id
    {
      get;
      set;
    }

    [DefaultValue(null), NodeRelation(typeof(Device8501ECConfiguration)), Category("Installation"), UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.ElevatorControllers, Order = 5)]
    public Int32 ElevatorController65To80Id
    {
      get;
      set;
    }

    [DefaultValue(null), NodeRelation(typeof(Device8501ECConfiguration)), Category("Installation"), UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.ElevatorControllers, Order = 6)]
    public Int32 ElevatorController81To96Id
    {
      get;
      set;
    }

    [DefaultValue(null), NodeRelation(typeof(Device8501ECConfiguration)), Category("Installation"), UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.ElevatorControllers, Order = 7)]
    public Int32 ElevatorController97To112Id
    {
      get;
      set;
    }

    [DefaultValue(null), NodeRelation(typeof(Device8501ECConfiguration)), Category("Installation"), UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.ElevatorControllers, Order=8)]
    public Int32 ElevatorController113To128Id
    {
      get;
      set;
    }

    /// <summary>
    /// Only one floor monitor is linked, and its name covers floors 1 to 48. It shares the
    /// FloorMonitoring display group with EnableFloorMonitoring, which comes first by Order.
    /// </summary>
    [DefaultValue(null), NodeRelation(typeof(Device1065EFMConfiguration)), Category("Installation"), UnisonDisplay(UnisonDisplayCategory.Diagnostics, UnisonDisplaySubCategory.FloorMonitoring, Order=2)]
    public Int32 ElevatorFloorMonitor1To48Id
    {
      get;
      set;
    }

    [DefaultValue(ElevatorFloorSelectedReporting.OpenAndSecureFloors), Category("Elevator Reporting"), UnisonDisplay(UnisonDisplayCategory.Diagnostics, UnisonDisplaySubCategory.Elevator, Order=1)]
    public ElevatorFloorSelectedReporting FloorSelectedReporting
    {
      get;
      set;
    }

    [DefaultValue(0), Category("Elevator Reporting"), NodeRelation(typeof(BasicSchedule)), UnisonDisplay(UnisonDisplayCategory.Diagnostics, UnisonDisplaySubCategory.Elevator, Order=2)]
    public Int32 FloorSelectedReportingScheduleId
    {
      get;
      set;
    }

    [DefaultValue(false), Category("Elevator Reporting"), UnisonDisplay(UnisonDisplayCategory.Diagnostics, UnisonDisplaySubCategory.FloorMonitoring, Order=1)]
    public Boolean EnableFloorMonitoring
    {
      get;
      set;
    }

    [DefaultValue(false), Category("Apartment Mode"), UnisonDisplay(UnisonDisplayCategory.Behaviour, UnisonDisplaySubCategory.Apartment, Order = 1)]
    public Boolean EnableApartmentMode
    {
      get;
      set;
    }

    /// <summary>
    /// The default and limits are plain integers rather than TimeSpan values, so whatever reads
    /// these attributes converts them. The default 60000 lies within 1000..255000. A new instance
    /// still holds TimeSpan.Zero until a default is applied.
    /// </summary>
    [DefaultValue(60000), Range(1000, 255000), TimeSpanDisplay(TimeSpanDisplayOption.InSeconds), Category("Apartment Mode"), UnisonDisplay(UnisonDisplayCategory.Behaviour, UnisonDisplaySubCategory.Apartment, Order=2)]
    public TimeSpan FloorAccessTime
    {
      get;
      set;
    }

    /// <summary>
    /// StrikeTime follows the same integer convention with a narrower range, 1000..60000, and a
    /// default of 10000. Unlike the other properties here, it has no UnisonDisplay placement.
    /// </summary>
    [DefaultValue(10000), TimeSpanDisplay(TimeSpanDisplayOption.InSeconds)]
    [TimeSpanRange(1000, 60000)]
    [Category("Installation")]
    public TimeSpan StrikeTime
    {
      get;
      set;
    }
  }
}
