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
    /// Objects of this class represent commands to activate denied LED indication.
    /// </summary>
    [Command]
    [Serializable]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "LED")]
    public class ActivateDeniedLEDReaderCommand : ReaderCommand
    {
        #region << Variable(s) >>
        /// <summary>
        /// Zero until set. The property has no validation, so any int reaches the command as given.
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
            // This is the type code for the command. It must stay unique among command classes,
            // and it must not change once saved commands refer to it.
            get { return "ActivateDeniedLEDReaderCommand"; }
        }
        #endregion

        #region << ActivationTime >>
        /// <summary>
        /// Gets or sets the activation time.
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_ActivateDeniedLEDReader_ActivationTime_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_ActivateDeniedLEDReader_ActivationTime_Description")]
        [LocCategoryAttribute("CommandManagement_ActivateDeniedLEDReader_ActivationTime_Category")]
        public int ActivationTime
        {
            // The getter and setter do nothing beyond storing the value, so no limit on the
            // activation time is enforced here.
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
            // This is the same card reader help page as the base class, so removing the override
            // would not change the result.
            get { return "CardReaderCommands.htm"; }
        }
        #endregion

        #endregion
    }
}
