using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Outputs
{
    #region << Using >>
    #endregion

    /// <summary>
    /// Objects of this class represent commands to activate the output point.
    /// </summary>
    [Command(publishable: true)]
    [Serializable]
    public class ActivateOutputCommand : OutputCommand
    {
        #region << Variable(s) >>
        /// <summary>
        /// Zero until set. It is not validated.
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
            // This is the type code. It must stay distinct from DeactivateOutputCommand's code.
            get { return "ActivateOutputCommand"; }
        }
        #endregion

        #region <<ActivationTime>>
        /// <summary>
        /// <para>
        /// Gets and sets the activation time.
        /// </para>
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_ActivateOutput_ActivationTime_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_ActivateOutput_ActivationTime_Description")]
        [LocCategoryAttribute("CommandManagement_ActivateOutput_ActivationTime_Category")]
        public int ActivationTime
        {
            // The activation time is stored exactly as given.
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
            // This repeats the help page inherited from OutputCommand.
            get { return "OutputCommands.htm"; }
        }
        #endregion

        #endregion
    }
}
