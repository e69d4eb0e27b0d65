using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;


namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Outputs
{
    #region << Using >>
    #endregion

    /// <summary>
    /// Objects of this class represent commands to deisolate an output point.
    /// </summary>
    [Command(publishable: true)]
    [Serializable]
    public class DeisolateOutputCommand : OutputCommand
    {

        #region << Property(s) >>

        #region << Code >>
        /// <summary>
        /// Returns the type string of the command.
        /// This method is not support any setter.
        /// </summary>
        [Browsable(false)]
        public override string Code
        {
            // This is the type code. It must stay distinct from IsolateOutputCommand's code.
            get { return "DeisolateOutputCommand"; }
        }
        #endregion

        #region << HelpString >>
        /// <summary>
        /// Returns the name of the file containing details of the purpose of the command.
        /// This method is not support any setter.
        /// </summary>
        [Browsable(false)]
        public override String HelpString
        {
            // This repeats the inherited output help page.
            get { return "OutputCommands.htm"; }
        }
        #endregion

        #endregion

    }
}
