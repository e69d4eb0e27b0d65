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
    /// Objects of this class represent commands to disable request load filter of a card reader.
    /// </para>
    /// </summary>
    [Command]
    [Serializable]
    public class DisableRequestLoadFilterReaderCommand : ReaderCommand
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
            // This is the command's type code. It differs from the enable command's code only by
            // its prefix.
            get { return "DisableRequestLoadFilterReaderCommand"; }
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
            // This repeats the help page inherited from ReaderCommand.
            get { return "CardReaderCommands.htm"; }
        }
        #endregion

        #endregion
    }
}
