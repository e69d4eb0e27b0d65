/*
 * Node configuration whose category is always the keypad category.
 */
using Solrovia.Core.Attributes;

namespace Solrovia.Core.Contracts
{
    public class KeypadConfigurationBase : NodeConfiguration
    {
        public override NodeCategory Category => NodeCategory.Keypad;
    }
}
