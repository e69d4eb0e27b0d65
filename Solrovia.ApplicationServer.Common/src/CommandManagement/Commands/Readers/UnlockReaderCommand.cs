using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Readers
{
    #region << Using >>
    #endregion

    /// <summary>
    /// Objects of this class represent commands to unlock a reader.
    /// </summary>
    [Command(publishable: true)]
    [Serializable]
    public class UnlockReaderCommand : ReaderCommand
    {
        #region << Variable(s) >>
        /// <summary>
        /// Zero until set. It is stored without validation.
        /// </summary>
        private int unlockTime;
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
            // This is the type code for the unlock command. It must stay distinct from
            // LockReaderCommand's code.
            get { return "UnlockReaderCommand"; }
        }
        #endregion

        #region << UnlockTime >>
        /// <summary>
        /// Gets or sets the unlock time associated with the command.
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_UnlockReader_UnlockTime_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_UnlockReader_UnlockTime_Description")]
        [LocCategoryAttribute("CommandManagement_UnlockReader_UnlockTime_Category")]
        public int UnlockTime
        {
            // The value is returned unchanged, with no range check.
            get { return unlockTime; }
            set { unlockTime = value; }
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
            // This repeats the inherited card reader help page.
            get { return "CardReaderCommands.htm"; }
        }
        #endregion

        #endregion
    }
}
