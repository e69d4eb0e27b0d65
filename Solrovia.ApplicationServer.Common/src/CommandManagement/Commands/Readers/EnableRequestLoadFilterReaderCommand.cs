using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Readers
{
    #region << Using >> 
    #endregion

    /// <summary>
    /// <para>
    /// Objects of this class represent commands to enable request load filter of a card reader.
    /// </para>
    /// </summary>
    [Command]
    [Serializable]
    public class EnableRequestLoadFilterReaderCommand : ReaderCommand
    {
        #region << Variable(s) >>
        /// <summary>
        /// Zero until set. Only the enable command carries this time; the disable command has none.
        /// </summary>
        private int time;
        #endregion

        #region << Property(s) >>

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
            // This is the type code for this command. It must stay stable once stored.
            get { return "EnableRequestLoadFilterReaderCommand"; }
        }
        #endregion

        #region << Time >>
        /// <summary>
        /// Gets or sets the time value associated with the command.
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_EnableRequestLoadFilterReaderCommand_Time_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_EnableRequestLoadFilterReaderCommand_Time_Description")]
        [LocCategoryAttribute("CommandManagement_EnableRequestLoadFilterReaderCommand_Time_Category")] 
        public int Time
        {
            // The value is stored as given. Nothing here checks the range or sets the unit.
            get { return time; }
            set { time = value; }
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
            // This is the same card reader help page as the base class.
            get { return "CardReaderCommands.htm"; }
        }
        #endregion

        #endregion
    }
}
