using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;


namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Readers
{
    #region << Using >>
    #endregion

    /// <summary>
    /// Objects of this class represents commands to activate interlock.
    /// </summary>
    [Command]
    [Serializable]
    public class ActivateInterlockReaderCommand  : ReaderCommand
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
            // This is the command's type code and is kept separate from the class name. Other
            // classes compare it as a plain string, so a rename here changes what they see.
            get { return "ActivateInterlockReaderCommand"; }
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
