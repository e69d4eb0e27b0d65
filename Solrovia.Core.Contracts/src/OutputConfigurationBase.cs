/*
 * Output node configuration whose ToString shows the category, Id and parent device Id, and
 * appends the name only when it is non-empty.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Core.Contracts
{
    public class OutputConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.Output;

        public override string ToString()
        {
            if (string.IsNullOrEmpty(Name)) return $"[{Category} {Id}] : {ParentDeviceId}";
            else return $"[{Category} {Id}] : {ParentDeviceId}:{Name}";
        }
    }
}
