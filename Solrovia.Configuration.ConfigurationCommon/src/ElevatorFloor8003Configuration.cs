/*
 * Has the same shape as the 8001 floor: an Id in 1..128 and a BasicSchedule link that defaults to
 * 0. This version adds display placement attributes, and Elevator8003Configuration.FloorIds points
 * at records of this type.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{

using System;
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;    
using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

  public class ElevatorFloor8003Configuration : FloorConfigurationBase
  {
    [DefaultValue(1), Range(1, 128), UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.Unused, Order = 1)]
    public override Int32 Id
    {
      get;
      set;
    }  
    
    [DefaultValue(0), NodeRelation(typeof(BasicSchedule)), Category("Schedule"), UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.Floors, Order = 1)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Access, 1)]
    public Int32 FloorScheduleId
    {
      get;
      set;
    }
  }
}
