/*
 * A door command with no parameters. Its help points to a page other than the door page inherited
 * from DoorCommand.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{

    [Serializable]
    [Command(false)]
    public class EnableEgressButtonCommand : DoorCommand
    {
        [Browsable( false )]
        public override string Code
        {
            get { return "EnableEgressButtonCommand"; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            // Replaces the base door page, so edits to DoorCommand.HelpString leave this command
            // unchanged.
            get { return "CommandingNodes.htm"; }
        }
    }
}
