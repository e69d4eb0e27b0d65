/*
 * Holds one 8001 macro as a list of conditions, a list of actions and a level-trigger flag, and
 * both lists start null. ToString prints the category, Id and parent device id and ends with
 * ":Macro".
 */
namespace Solrovia.Configuration.ConfigurationCommon
{

using System;
using System.Collections.Generic;
using Solrovia.Core.Attributes;
using Solrovia.Core.Contracts;  

  public class Macro8001Configuration : MacroConfigurationBase
  {    
    public Boolean IsLevelTriggered
    {
      get;
      set;
    }
    
    public List<Macro8001Condition> MacroConditions
    {
      get;
      set;
    }
    
    public List<Macro8001Action> MacroActions
    {
      get;
      set;
    }    
    
    public override string ToString ()
    {
      return string.Format("[{0} {1}] : {2}:Macro", Category, Id, ParentDeviceId);
    }
  }
}
