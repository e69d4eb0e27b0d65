using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Readers
{
    #region << Using >>  
    #endregion

    /// <summary>
    /// Objects of this class represent commands to activate valid LED indication.
    /// </summary>
    [Command]
    [Serializable]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "LED")]
    public class ActivateValidLEDReaderCommand : ReaderCommand
    {
        #region << Variable(s) >>
        /// <summary>
        /// Zero until set. Nothing in this class limits the value.
        /// </summary>
        private int activationTime;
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
            // This is the command's type code. It must be unique among commands and stable once
            // stored.
            get { return "ActivateValidLEDReaderCommand"; }
        }
        #endregion

        #region << ActivationTime >>
        /// <summary>
        /// Gets or sets the activation time.   
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_ActivateValidLEDReader_ActivationTime_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_ActivateValidLEDReader_ActivationTime_Description")]
        [LocCategoryAttribute("CommandManagement_ActivateValidLEDReader_ActivationTime_Category")]
        public int ActivationTime
        {
            // The value is stored and returned unchanged, so negative and zero times are not
            // rejected here.
            get { return activationTime; }
            set { activationTime = value; }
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
            // This is the same help page as ReaderCommand returns.
            get { return "CardReaderCommands.htm"; }
        }
        #endregion

        #endregion
    }
}
