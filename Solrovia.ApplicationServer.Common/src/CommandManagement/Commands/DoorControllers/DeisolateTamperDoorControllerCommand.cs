using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.DoorControllers
{
    #region << Using >>
    #endregion

    /// <summary>
    /// <para>
    /// Objects of this class represent commands to deisolate tamper sensor of a door controller.
    /// </para>
    /// </summary>
    [Command(publishable: true)]
    [Serializable]
    public class DeisolateTamperDoorControllerCommand : DoorControllerCommand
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
            // This is the type code. It must stay distinct from
            // IsolateTamperDoorControllerCommand's code.
            get { return "DeisolateTamperDoorControllerCommand"; }
        }
        #endregion
    }
}
