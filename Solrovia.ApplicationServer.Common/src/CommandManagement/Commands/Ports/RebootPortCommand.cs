/*
 * A port command with no parameters that carries only the inherited id and a fixed Code string.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Ports
{

    [Serializable]
    [Command(false)]
    public class RebootPortCommand : PortCommand
    {
        [Browsable( false )]
        public override string Code
        {
            get { return "RebootPortCommand"; }
        }
    }
}
