/*
 * A door command with no parameters of its own: it adds only a fixed Code string identifying it
 * and repeats the door help page that DoorCommand already supplies.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{

    [Serializable]
    [Command]
    public class ActivateInterlockDoorCommand : DoorCommand
    {
        [Browsable( false )]
        public override string Code
        {
            get { return "ActivateInterlockDoorCommand"; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            get { return "DoorCommands.htm"; }
        }
    }
}
