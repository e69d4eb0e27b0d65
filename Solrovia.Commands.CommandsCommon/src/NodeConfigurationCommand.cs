/*
 * Abstract base giving node configuration commands a string Identifier; the subclasses shown
 * override CommandName.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
    public abstract class NodeConfigurationCommand : CommandMessageBase
    {
        public string Identifier { get; set; }
    }
}
