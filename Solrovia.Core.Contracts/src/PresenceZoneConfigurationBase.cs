/*
 * Presence-zone node configuration whose ToString gives "[Category Id] : ParentDeviceId", adding
 * ":Name" when a name is set.
 */
namespace Solrovia.Core.Contracts
{
    public class PresenceZoneConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.PresenceZone;

        public override string ToString()
        {
            if (string.IsNullOrEmpty(Name)) return $"[{Category} {Id}] : {ParentDeviceId}";
            else return $"[{Category} {Id}] : {ParentDeviceId}:{Name}";
        }
    }
}
