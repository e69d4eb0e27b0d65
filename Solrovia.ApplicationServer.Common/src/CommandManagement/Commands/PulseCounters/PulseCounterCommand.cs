using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.Utilities;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.PulseCounters
{
    #region << Using >>
    #endregion

    /// <summary>
    /// This class is the base class for pulse counter commands.
    /// </summary> 
    [Serializable]
    public class PulseCounterCommand : AbstractCommand
    {

        #region << Property >>

        #region << ObjectId >>
        /// <summary>
        /// <para>
        /// Gets or sets the identifier for the pulse counter object.
        /// </para>
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_PulseCounter_ObjectId_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_PulseCounter_ObjectId_Description")]
        [LocCategoryAttribute("CommandManagement_AbstractCommand_ObjectId_Category")]
        public override int ObjectId
        {
            get
            {
                // This forwards to AbstractCommand. The override only supplies localisation keys
                // specific to pulse counters.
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
                // Selects the pulse counter window. HelpString is not overridden here, so whatever
                // AbstractCommand returns is used.
                return CommandWindowType.PulseCounter;
            }
        }
        #endregion

        #endregion

    }
}
