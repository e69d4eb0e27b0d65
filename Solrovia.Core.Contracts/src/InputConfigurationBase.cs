/*
 * Input node configuration whose ToString shows the category, Id and parent device Id, plus the
 * name when one is set.
 */
namespace Solrovia.Core.Contracts
{
    public class InputConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.Input;

        public override string ToString()
        {
            if (string.IsNullOrEmpty(Name)) return $"[{Category} {Id}] : {ParentDeviceId}";
            else return $"[{Category} {Id}] : {ParentDeviceId}:{Name}";
        }
    }
}
