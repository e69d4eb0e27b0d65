using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.Utilities;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Outputs
{
    #region << Using >>
    #endregion

    /// <summary> 
    /// This class is the base class for output commands.
    /// </summary>
    [Serializable]
    public class OutputCommand : AbstractCommand
    {

        #region << Property >>

        #region << ObjectId >>

        /// <summary>
        /// Gets or sets the output ID.
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_Output_ObjectId_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_Output_ObjectId_Description")]
        [LocCategoryAttribute("CommandManagement_AbstractCommand_ObjectId_Category")]
        public override int ObjectId
        {
            get
            {
                // This forwards to AbstractCommand. The override only supplies localisation keys
                // specific to outputs.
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
                // Every output subclass opens the output configuration window through this value.
                return CommandWindowType.Output;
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
            // This is the default help page for output commands.
            get { return "OutputCommands.htm"; }
        }
        #endregion  

        #endregion

    }
}
