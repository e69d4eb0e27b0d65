/*
 * A port command with no parameters. Its Code string, ControllerForceOnlineCommand, differs from
 * the class name.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Ports
{

    [Serializable]
    [Command(true)]
    public class PortForceControllerOnlineCommand : PortCommand
    {
        [Browsable( false )]
        public override string Code
        {
            get { return "ControllerForceOnlineCommand"; }
        }
    }
}
