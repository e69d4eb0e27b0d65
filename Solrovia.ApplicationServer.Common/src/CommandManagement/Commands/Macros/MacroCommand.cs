using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.Utilities;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Macros
{
    #region << Using >>
    #endregion

    /// <summary> 
    /// This class is the base class for macro commands.
    /// </summary>
    [Serializable]
    public class MacroCommand : AbstractCommand
    {
        #region << Property >>
        #region << ObjectId >>
        /// <summary>
        /// <para>
        /// Gets and sets the identifier for the macro object.
        /// </para>
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_Macro_ObjectId_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_Macro_ObjectId_Description")]
        [LocCategoryAttribute("CommandManagement_AbstractCommand_ObjectId_Category")]
        public override int ObjectId
        {
            get
            {
                // This forwards to AbstractCommand. The override only supplies localisation keys
                // specific to macros.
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
                // Selects the macro window. HelpString is inherited from AbstractCommand.
                return CommandWindowType.Macro;
            }
        }
        #endregion

        #endregion
    }
}
