/*
 * Node configuration whose category is always the interlock category.
 */
namespace Solrovia.Core.Contracts
{
    public class InterlockConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.Interlock;
    }
}
