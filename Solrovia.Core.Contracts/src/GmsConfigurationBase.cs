/*
 * Node configuration whose category is always the Gms category.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Core.Contracts
{
    public class GmsConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.Gms;
    }
}
