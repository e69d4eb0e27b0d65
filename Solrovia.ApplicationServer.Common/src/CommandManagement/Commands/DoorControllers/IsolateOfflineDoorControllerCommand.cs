using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.DoorControllers
{
    #region << Using >>
    #endregion

    /// <summary>
    /// Objects of this class represent commands to isolate offline sensor of a door controller.
    /// </summary>
    [Command(publishable: true)]
    [Serializable]
    public class IsolateOfflineDoorControllerCommand : DoorControllerCommand
    {

        #region << Code >>
        /// <summary>
        /// <para>
        /// Returns the type string of the command.
        /// </para>
        /// <para>
        /// Setter of this property is not available.
        /// </para>
        /// </summary>
        [Browsable(false)]
        public override string Code
        {
            // This is the type code. The help page comes from the door controller base class.
            get { return "IsolateOfflineDoorControllerCommand"; }
        }
        #endregion

    }
}
