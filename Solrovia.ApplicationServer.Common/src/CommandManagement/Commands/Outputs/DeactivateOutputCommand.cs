using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Outputs
{
    #region << Using >>
    #endregion

    /// <summary>
    /// Objects of this class represent commands to deactivate the output point.
    /// </summary>
    [Command(publishable: true)]
    [Serializable]
    public class DeactivateOutputCommand : OutputCommand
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
            // This is the type code for the deactivate command. It must stay stable once stored.
            get { return "DeactivateOutputCommand"; }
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
            // This is the same output help page as the base class.
            get { return "OutputCommands.htm"; }
        }
        #endregion

        #endregion
    }
}
