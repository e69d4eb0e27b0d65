/*
 * An elevator-controller command with no parameters that supplies only its Code string and
 * inherits the elevator help page from its base class.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.ElevatorControllers
{

    [Serializable()]
    [Command(false)]
    public class IsolateElevatorControllerCommand : ElevatorControllerCommand
    {

        [Browsable( false )]
        public override string Code
        {
            get { return "IsolateElevatorControllerCommand"; }
        }
    }
}
