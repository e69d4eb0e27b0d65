/*
 * Node configuration whose category is always the macro category.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Core.Contracts
{
    public class MacroConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.Macro;
    }
}
