/*
 * Floor node configuration whose ToString gives "[Category Id] : ParentDeviceId" and appends
 * ":Name" when a name is set.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;

namespace Solrovia.Core.Contracts
{
    public class FloorConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.Floor;

        public override string ToString()
        {
            if (string.IsNullOrEmpty(Name)) return $"[{Category} {Id}] : {ParentDeviceId}";
            else return $"[{Category} {Id}] : {ParentDeviceId}:{Name}";
        }
    }
}
