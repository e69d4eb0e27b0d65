/*
 * Node configuration whose category is always the protocol category.
 */
using System.ComponentModel;

namespace Solrovia.Core.Contracts
{
    using Attributes;

    public class ProtocolConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.Protocol;
    }
}
