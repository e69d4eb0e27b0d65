/*
 * Groups 8001 doors into an interlock, with an Id limited to 1..16 and an array of door ids that
 * starts null.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
using System;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

  public class Interlock8001Configuration : InterlockConfigurationBase
  {
    [Range(1, 16)]
    public override Int32 Id
    {
      get;
      set;
    }
    
    [NodeRelation(typeof(Door8001Configuration))]
    public Int32[] DoorIds
    {
      get;
      set;
    }
  }
}
