using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Readers
{
    #region << Using >>
    #endregion

    /// <summary>
    /// Objects of this class represent commands to lock a reader.
    /// </summary>
    [Command(publishable: true)]
    [Serializable]
    public class LockReaderCommand : ReaderCommand
    {
        #region << Variable(s) >>
        /// <summary>
        /// Zero until set. The property does not validate it.
        /// </summary>
        private int lockTime;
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
            // This is the type code for the lock command. It must stay distinct from
            // UnlockReaderCommand's code.
            get { return "LockReaderCommand"; }
        }
        #endregion

        #region << LockTime >>
        /// <summary>
        /// Gets or sets the lock time associated with the command.
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_LockReader_LockTime_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_LockReader_LockTime_Description")]
        [LocCategoryAttribute("CommandManagement_LockReader_LockTime_Category")]
        public int LockTime
        {
            // The lock time is stored exactly as given, including zero and negative values.
            get { return lockTime; }
            set { lockTime = value; }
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
            // This is the same card reader help page as ReaderCommand returns.
            get { return "CardReaderCommands.htm"; }
        }
        #endregion

        #endregion
    }
}
