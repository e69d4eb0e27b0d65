/*
 * Holds one isolate permission for an area, declared default true.
 */
using System.ComponentModel;



namespace Solrovia.Core.Contracts
{
    public class AreaAccessPrivilege
    {
        [DefaultValue(true)]
        public bool CanIsolate { get; set; }
    }

}
