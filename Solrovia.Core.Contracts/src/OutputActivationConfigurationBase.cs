/*
 * Node configuration whose category is always the output-activation category; it adds no members.
 */
using System.ComponentModel;
using Solrovia.Core.Attributes;

namespace Solrovia.Core.Contracts
{
    public class OutputActivationConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.OutputActivation;
    }
}
