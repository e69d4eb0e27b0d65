/*
 * Trigger node configuration whose ToString gives "[Category Id] : ParentDeviceId" and appends
 * ":Name" when a name is set.
 */
using System.ComponentModel;

namespace Solrovia.Core.Contracts
{
    using Attributes;

    public class TriggerConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.Trigger;

        public override string ToString()
        {
            if (string.IsNullOrEmpty(Name)) return $"[{Category} {Id}] : {ParentDeviceId}";
            else return $"[{Category} {Id}] : {ParentDeviceId}:{Name}";
        }
    }
}
