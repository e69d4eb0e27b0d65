/*
 * Node configuration whose category is always the base-station category.
 */
namespace Solrovia.Core.Contracts
{
    public class BaseStationConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.BaseStation;
    }
}
