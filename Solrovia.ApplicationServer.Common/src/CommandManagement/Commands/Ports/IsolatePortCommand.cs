/*
 * A port command with no parameters that supplies only a Code string.
 */
using System;
using System.ComponentModel;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Ports
{

    [Serializable]
    public class IsolatePortCommand : PortCommand
    {
        [Browsable( false )]
        public override string Code
        {
            get { return "IsolatePortCommand"; }
        }
    }
}
