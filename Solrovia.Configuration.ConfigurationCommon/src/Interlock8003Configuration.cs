/*
 * Groups 8003 doors and vault controllers into one interlock through two id arrays, both null on
 * construction. Unlike the 8001 version, it declares no Range on Id. The two lists are shown in
 * order 1 and 2 under the outputs category.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
using System;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;

  public class Interlock8003Configuration : InterlockConfigurationBase
  {
    [DisplayList(true), NodeRelation(typeof(Door8003Configuration)), UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.Door, Order = 1)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.OutputsAccess, 1)]
    public Int32[] DoorIds
    {
      get;
      set;
    }
    
    [DisplayList(true), NodeRelation(typeof(Device1076VCConfiguration)), UnisonDisplay(UnisonDisplayCategory.Unused, UnisonDisplaySubCategory.VaultControllers, Order = 2)]
    [ControllerConfigurationManager(ControllerConfigurationManagerDisplayCategory.OutputsAccess, 2)]
    public Int32[] VaultControllerIds
    {
      get;
      set;
    }
  }
}
