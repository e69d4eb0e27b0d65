/*
 * An elevator-controller command with no parameters that supplies only its Code string and takes
 * its help page from ElevatorControllerCommand.
 */
using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.ElevatorControllers
{

    [Serializable()]
    [Command(false)]
    public class DeisolateElevatorControllerCommand : ElevatorControllerCommand
    {

        [Browsable( false )]
        public override string Code
        {
            get { return "DeisolateElevatorControllerCommand"; }
        }
    }
}
