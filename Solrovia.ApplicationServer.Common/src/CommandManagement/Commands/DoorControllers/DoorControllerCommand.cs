using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.Utilities;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.DoorControllers
{
    #region << Using >>
    #endregion

    /// <summary>
    /// This class is the base class for door controller commands.
    /// </summary>  
    [Serializable]
    public class DoorControllerCommand : AbstractCommand
    {

        #region << Property >>

        #region << ObjectId >>
        /// <summary>
        /// <para>
        /// Gets or sets the identifier for the door controller object.
        /// </para>
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_DoorController_ObjectId_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_DoorController_ObjectId_Description")]
        [LocCategoryAttribute("CommandManagement_AbstractCommand_ObjectId_Category")]
        public override int ObjectId
        {
            get
            {
                // This forwards to AbstractCommand. The override only swaps in localisation keys
                // specific to door controllers.
                return base.ObjectId;
            }
            set
            {
                base.ObjectId = value;
            }
        }
        #endregion

        #region << WndType >>
        /// <summary>
        /// <para>
        /// This property is used by the command engine to determine what user interface
        /// to launch for configuring the command.
        /// </para>
        /// </summary>
        [Browsable(false)]
        public override CommandWindowType WndType
        {
            get
            {
                // Every door controller subclass opens the door controller configuration window
                // through this value.
                return CommandWindowType.DoorController;
            }
        }
        #endregion

        #region << HelpString >>
        /// <summary>
        /// <para>
        /// Returns the name of the file containing details of the purpose of the command.
        /// </para>
        /// <para>
        /// Setter of this property is not available.
        /// </para>
        /// </summary>
        [Browsable(false)]
        public override String HelpString
        {
            // This is the shared help page for the four door controller commands, none of which
            // overrides it.
            get { return "DoorControllerCommands.htm"; }
        }
        #endregion

        #endregion

    }
}
