/*
 * Door node configuration whose ToString gives "[Category Id] : ParentDeviceId", adding ":Name"
 * when a name is set.
 */
namespace Solrovia.Core.Contracts
{
    using Attributes;

    public class DoorConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.Door;

        public override string ToString()
        {
            if (string.IsNullOrEmpty(Name)) return $"[{Category} {Id}] : {ParentDeviceId}";
            else return $"[{Category} {Id}] : {ParentDeviceId}:{Name}";
        }
    }
}
