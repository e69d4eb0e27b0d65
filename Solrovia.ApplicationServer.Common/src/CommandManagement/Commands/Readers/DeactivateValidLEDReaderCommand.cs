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
    /// Objects of this class represent commands to deactivate valid LED indication.
    /// </summary>
    [Command]
    [Serializable]
    [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "LED")]
    public class DeactivateValidLEDReaderCommand : ReaderCommand
    {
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
            // This is the command's type code. It must stay unique and unchanged once commands are
            // stored.
            get { return "DeactivateValidLEDReaderCommand"; }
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
