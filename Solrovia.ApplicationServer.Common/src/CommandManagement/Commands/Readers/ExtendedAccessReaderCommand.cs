using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Readers
{
    #region << Using >>
    #endregion

    /// <summary>
    /// Objects of this class represent commands to toggle extended access for a reader.
    /// </summary>
    [Command]
    [Serializable]
    public class ExtendedAccessReaderCommand : ReaderCommand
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
            // This is the command's type code. The command carries no settings, so the code and
            // the target reader are all it holds.
            get { return "ExtendedAccessReaderCommand"; }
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
