/*
 * Describes one 8003 analogue input as attribute-annotated auto-properties. It adds an area link,
 * a point number on the parent and a voltage window to the base input settings. No property has
 * logic: ranges, defaults and display placement are declared only through attributes, for whatever
 * reads them.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{

using System;
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
using CategoryAttribute = Solrovia.Core.Attributes.CategoryAttribute;

  public class AnalogueInput8003Configuration : AnalogueInputConfigurationBase
  {
    [NodeRelation(typeof(Area8003Configuration)), DisplayList(true), DefaultValue(1)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Identification)]
    public Int32 AreaId
    {
      get;
      set;
    }

    [Category("Connection", Order = 2, CategoryOrder = 2, CategoryFieldOrder = 2)]
    [DefaultValue(1), DisplayList(true)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Connection, 2)]
    public Int32 PointNumberOnParent
    {
      get;
      set;
    }

    [Category("Installation"), DefaultValue(false)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Analogue, 2)]
    public Boolean AlarmWhenInsideRange
    {
      get;
      set;
    }

    /// <summary>
    /// Minimum and maximum share the range 0 to 10000, and nothing here keeps the minimum below the
    /// maximum. The defaults 0 and 10000 span the whole range.
    /// </summary>
    [DefaultValue(0), Range(0, 10000), Category("Installation")]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Analogue, 3, ControllerConfigurationManagerAttributeFlag.CalibrationValue)]
    public Int32 VoltageRangeMinimum
    {
      get;
      set;
    }

    [DefaultValue(10000), Range(0, 10000), Category("Installation")]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.Analogue, 4, ControllerConfigurationManagerAttributeFlag.CalibrationValue)]
    public Int32 VoltageRangeMaximum
    {
      get;
      set;
    }
  }
}
