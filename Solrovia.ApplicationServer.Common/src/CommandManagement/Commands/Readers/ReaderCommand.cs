using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.Utilities;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Messaging.Contracts;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Readers
{
    #region << Using >>
    #endregion

    /// <summary>
    /// This class is the base class for readers commands.
    /// </summary>
    [Serializable]
    public class ReaderCommand : AbstractCommand
    {
        #region << Underlying variables >>
        #endregion

        #region << Property >>

        #region << ObjectId >>
        /// <summary>
        /// <para>
        /// Gets or sets the identifier for the reader object.
        /// </para>
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_Reader_ObjectId_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_Reader_ObjectId_Description")]
        [LocCategoryAttribute("CommandManagement_AbstractCommand_ObjectId_Category")]
        public override int ObjectId
        {
            get
            {
                // This only forwards to AbstractCommand. The override exists so the property grid
                // can show reader-specific localised name and description keys.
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
        /// This property is used by the command engine to determine what user interface to launch for configuring the command.
        /// </para>
        /// </summary>
        [Browsable(false)]
        public override CommandWindowType WndType
        {
            get
            {
                // Every reader command returns this, so all of them open the reader configuration
                // window. A subclass must override this to open a different window.
                return CommandWindowType.Reader;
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
            // This is the default help page for all reader subclasses. Those without their own
            // HelpString, such as IsolateReaderCommand, rely on it.
            get { return "CardReaderCommands.htm"; }
        }
        #endregion

        #endregion
    }
}
