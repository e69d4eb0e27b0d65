/*
 * A door command with no parameters: only a fixed Code string and the door help page are
 * overridden, so it carries just the inherited door id.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{

    [Serializable]
    [Command]
    public class ExtendedAccessDoorCommand : DoorCommand
    {
        [Browsable( false )]
        public override string Code
        {
            get { return "ExtendedAccessDoorCommand"; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            get { return "DoorCommands.htm"; }
        }
    }
}
