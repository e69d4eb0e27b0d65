/*
 * Restorable command with no extra data, whose command name is "Arm".
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
    public class ArmCommand : RestorableCommandBase
    {
        public override string CommandName
        {
            get { return "Arm"; }
        }
    }
}
