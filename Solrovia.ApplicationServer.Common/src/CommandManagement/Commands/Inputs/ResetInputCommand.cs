/*
 * An input command with no parameters: it supplies a fixed Code string and restates the input help
 * page that InputCommand already returns.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Inputs
{

    [Serializable]
    [Command(true)]
    public class ResetInputCommand : InputCommand
    {
        [Browsable( false )]
        public override string Code
        {
            get { return "ResetInputCommand"; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            get { return "InputCommands.htm"; }
        }
    }
}
