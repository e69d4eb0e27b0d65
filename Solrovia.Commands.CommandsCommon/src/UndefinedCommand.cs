/*
 * Command whose name is not fixed. It reports "Undefined" until SetCommandName replaces it, and
 * any string, including null, is then returned unchanged.
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
    public sealed class UndefinedCommand : CommandMessageBase
    {
        public override string CommandName
        {
            get { return commandName; }
        }

        public void SetCommandName(string value)
        {
            commandName = value;
        }

        private string commandName = "Undefined";
    }
}
