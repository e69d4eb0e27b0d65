/*
 * Controller command with no parameters of its own. Its code string adds a Controller prefix, so
 * it differs from the class name.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    namespace Controllers
    {
        [Serializable]
        [Attributes.Command(false)]
        public class RemoteMaintenanceTestCommand : ControllerCommand
        {
            [System.ComponentModel.Browsable(false)]
            public override string Code { get { return "ControllerRemoteMaintenanceTestCommand"; } }
        }
    }

}
