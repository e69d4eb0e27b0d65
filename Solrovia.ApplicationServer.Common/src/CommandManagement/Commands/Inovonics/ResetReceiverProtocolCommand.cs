/*
 * An Inovonics command with no parameters that supplies only a Code string and inherits window
 * type and help.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Inovonics
{

    [Serializable()]
    [Command(false)]
    public class ResetReceiverProtocolCommand : InovonicsCommand
    {

        [Browsable( false )]
        public override string Code
        {
            get { return "ResetReceiverProtocolCommand"; }
        }
    }
}
