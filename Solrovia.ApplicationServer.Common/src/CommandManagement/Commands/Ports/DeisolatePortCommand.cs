/*
 * A port command with no parameters that supplies only its Code string.
 */
using System;
using System.ComponentModel;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Ports
{

    [Serializable]
    public class DeisolatePortCommand : PortCommand
    {
        [Browsable( false )]
        public override string Code
        {
            get { return "DeisolatePortCommand"; }
        }
    }
}
