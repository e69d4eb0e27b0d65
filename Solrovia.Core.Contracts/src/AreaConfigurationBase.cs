/*
 * Area node configuration. Its ToString shows the category, Id and parent device Id, and adds the
 * name only when it is non-empty.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Core.Contracts
{
    public class AreaConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.Area;

        public override string ToString()
        {
            if (string.IsNullOrEmpty(Name)) return $"[{Category} {Id}] : {ParentDeviceId}";
            else return $"[{Category} {Id}] : {ParentDeviceId}:{Name}";
        }
    }
}
