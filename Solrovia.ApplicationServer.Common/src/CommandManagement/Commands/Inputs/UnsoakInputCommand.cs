/*
 * An input command with no parameters: it adds a fixed Code string and repeats the input help page
 * that InputCommand supplies.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Inputs
{

    [Serializable]
    [Command(true)]
    public class UnsoakInputCommand : InputCommand
    {
        [Browsable( false )]
        public override string Code
        {
            get { return "UnsoakInputCommand"; }
        }

        [Browsable(false)]
        public override string HelpString
        {
            get { return "InputCommands.htm"; }
        }
    }
}
