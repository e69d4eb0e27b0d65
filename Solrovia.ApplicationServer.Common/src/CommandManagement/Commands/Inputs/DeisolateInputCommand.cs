/*
 * An input command with no parameters: it adds a fixed Code string and repeats the input help page
 * that InputCommand already returns.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Inputs
{

    [Serializable]
    [Command(true)]
    public class DeisolateInputCommand : InputCommand
    {
        [Browsable( false )]
        public override string Code
        {
            get { return "DeisolateInputCommand"; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            get { return "InputCommands.htm"; }
        }
    }
}
