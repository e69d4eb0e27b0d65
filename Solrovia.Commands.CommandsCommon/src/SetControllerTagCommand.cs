/*
 * Command carrying a 64-bit Tag, named "SetUnitTag" to match GetControllerTagCommand's
 * "GetUnitTag".
 */
using Solrovia.Core.Contracts;

namespace Solrovia.Commands.CommandsCommon
{
    public class SetControllerTagCommand : CommandMessageBase
    {
        public long Tag { get; set; }

        public override string CommandName
        {
            get { return "SetUnitTag"; }
        }
    }
}
