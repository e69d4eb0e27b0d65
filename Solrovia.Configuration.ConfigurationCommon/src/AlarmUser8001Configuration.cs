/*
 * Defines an alarm user node for an 8001 controller. It has a fixed NodeCategory, an Id from 1 to
 * 99, linked area ids, a user code, a user type and two access flags, and ToString builds a label
 * from Id, type and Name.
 */
using System;
using System.ComponentModel;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;
namespace Solrovia.Configuration.ConfigurationCommon
{
  public class AlarmUser8001Configuration : NodeConfiguration
  {
    public override NodeCategory Category
    {
      get
      {
        return NodeCategory.AlarmUser8001;
      }
    }

    [Range(1, 99)]
    public override int Id
    {
      get;
      set;
    }

    /// <summary>
    /// AreaIds defaults to null rather than an empty array, so code reading it must handle null.
    /// NodeRelation ties its entries to Area8001Configuration nodes.
    /// </summary>
    [DefaultValue(null)]
    [NodeRelation(typeof(Area8001Configuration))]
    public int[] AreaIds
    {
      get;
      set;
    }

    /// <summary>
    /// Stored as a string so the leading zeros of the "0000" default are kept.
    /// </summary>
    [DefaultValue("0000")]
    public string UserCode
    {
      get;
      set;
    }

    [DefaultValue(AlarmUser8001Type.Undefined)]
    public AlarmUser8001Type AlarmUserType
    {
      get;
      set;
    }

    [DefaultValue(false)]
    public bool OutsideHoursAccess
    {
      get;
      set;
    }

    [DefaultValue(false)]
    public bool AllAreas
    {
      get;
      set;
    }

    /// <summary>
    /// Example: Id 3, type Undefined and Name "Front" give "[Alarm User 3] : Undefined:Front". With
    /// a null or empty Name, the ":Front" part is left off.
    /// </summary>
    public override string ToString()
    {
      if (!string.IsNullOrEmpty(Name))
        return string.Format("[Alarm User {0}] : {1}:{2}", Id, AlarmUserType, Name);

      else
        return string.Format("[Alarm User {0}] : {1}", Id, AlarmUserType);
    }
  }
}
