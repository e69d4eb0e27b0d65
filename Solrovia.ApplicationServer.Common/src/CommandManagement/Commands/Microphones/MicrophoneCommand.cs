using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.Utilities;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Microphones
{
    #region << Using >>
    #endregion

    /// <summary>
    /// This class is the base class for microphone commands.
    /// </summary> 
    [Serializable]
    public class MicrophoneCommand : AbstractCommand
    {

        #region << Property(s) >>

        #region << ObjectId >>
        /// <summary>
        /// <para>
        /// Gets or sets the identifier for the microphone object.
        /// </para>
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_Microphone_ObjectId_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_Microphone_ObjectId_Description")]
        [LocCategoryAttribute("CommandManagement_AbstractCommand_ObjectId_Category")]
        public override int ObjectId
        {
            get
            {
                // This forwards to AbstractCommand. The override only supplies localisation keys
                // specific to microphones.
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
                // Selects the microphone window. HelpString is not overridden, so the
                // AbstractCommand value applies.
                return CommandWindowType.Microphone;
            }
        }
        #endregion

        #endregion
    }
}
