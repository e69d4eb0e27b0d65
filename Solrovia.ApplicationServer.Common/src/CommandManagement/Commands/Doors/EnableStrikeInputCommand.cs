/*
 * A door command with no parameters: it adds a fixed Code string and restates the same door help
 * page that DoorCommand supplies.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Doors
{

    [Serializable]
    [Command]
    public class EnableStrikeInputCommand : DoorCommand
    {
        [Browsable( false )]
        public override string Code
        {
            get { return "EnableStrikeInputCommand"; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            get { return "DoorCommands.htm"; }
        }
    }
}
