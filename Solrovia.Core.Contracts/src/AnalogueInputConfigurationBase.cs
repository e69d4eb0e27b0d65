/*
 * Node configuration whose category is always the analogue-input category.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Core.Contracts
{
    public class AnalogueInputConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.AnalogueInput;
    }
}
