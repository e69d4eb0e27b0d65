/*
 * A door command with no parameters: it adds a fixed Code string and restates the door help page
 * the base already returns.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{

    [Serializable]
    [Command]
    public class EnableDoorContactCommand : DoorCommand
    {
        [Browsable( false )]
        public override string Code
        {
            get { return "EnableDoorContactCommand"; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            get { return "DoorCommands.htm"; }
        }
    }
}
