/*
 * Controller command with no parameters of its own. It supplies only a code,
 * ControllerResetPspToIdleCommand, and is neither a context command nor publishable.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands
{
    namespace Controllers
    {
        [Serializable]
        [Attributes.Command(false)]
        public class ResetPspToIdleCommand : ControllerCommand
        {
            [System.ComponentModel.Browsable(false)]
            public override string Code { get { return "ControllerResetPspToIdleCommand"; } }
        }
    }
}
