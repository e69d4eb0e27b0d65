/*
 * Bit flags choosing which area states get custom text; Armed | Staff = 1 | 8 = 9.
 */
using System;  
  
namespace Solrovia.Configuration.ConfigurationCommon  
{  
    [Flags]  
    public enum AreaCustomTextOptions  
    {  
        None = 0,  
        Armed = 1 << 0,  
        Restricted = 1 << 1,  
        Disarmed = 1 << 2,  
        Staff = 1 << 3  
    }  
}
