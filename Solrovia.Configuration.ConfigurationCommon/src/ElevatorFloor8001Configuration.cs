/*
 * Defines an 8001 elevator floor as two auto-properties. The Id is limited to 1..128 with default
 * 1, and a BasicSchedule link defaults to 0 and is shown under Schedule.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{

using System;
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;  
using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

  public class ElevatorFloor8001Configuration : FloorConfigurationBase
  {
    [DefaultValue(1), Range(1, 128)]
    public override Int32 Id
    {
      get;
      set;
    }  
    
    [DefaultValue(0)]
    [Category("Schedule")]
    [NodeRelation(typeof(BasicSchedule))]
    public Int32 FloorScheduleId
    {
      get;
      set;
    }
  }
}
