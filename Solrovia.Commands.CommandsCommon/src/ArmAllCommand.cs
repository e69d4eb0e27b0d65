/*
 * Restorable command with no extra data, whose command name is "ArmAll".
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
    public class ArmAllCommand : RestorableCommandBase
    {
        public override string CommandName
        {
            get { return "ArmAll"; }
        }
    }
}
