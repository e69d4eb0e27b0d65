/*
 * A door command with no parameters of its own: it supplies a fixed Code string and repeats the
 * door help page, so it carries nothing beyond the inherited door id.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{

    [Serializable]
    [Command]
    public class DeactivateInterlockDoorCommand : DoorCommand
    {
        [Browsable( false )]
        public override string Code
        {
            get { return "DeactivateInterlockDoorCommand"; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            get { return "DoorCommands.htm"; }
        }
    }
}
