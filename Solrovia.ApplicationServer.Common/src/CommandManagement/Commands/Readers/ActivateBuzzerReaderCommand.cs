using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Readers
{
    #region << Using >>
    #endregion

    /// <summary>
    /// Objects of this class represent commands to activate buzzer.
    /// </summary>
    [Command]
    [Serializable]
    public class ActivateBuzzerReaderCommand : ReaderCommand
    {
        #region << Variable(s) >> 
        /// <summary>
        /// Zero until set, because the field has no initialiser and no constructor assigns it.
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
            // This string is the command's type code and is kept apart from the class name.
            // Changing it changes the code that other parts of the system see for this command, so
            // keep it stable once commands are stored.
            get { return "ActivateBuzzerReaderCommand"; }
        }
        #endregion

        #region << ActivationTime >>
        /// <summary>
        /// Gets or sets the activation time.
        /// </summary>
        [LocDisplayNameAttribute("CommandManagement_ActivateBuzzerReader_ActivationTime_DisplayName")]
        [LocDescriptionAttribute("CommandManagement_ActivateBuzzerReader_ActivationTime_Description")]
        [LocCategoryAttribute("CommandManagement_ActivateBuzzerReader_ActivationTime_Category")] 
        public int ActivationTime
        {
            // The value is returned exactly as stored, with no range check, so zero and negative
            // values pass through unchanged.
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
            // This repeats the help page that ReaderCommand already returns, so every reader
            // command shows the same page.
            get { return "CardReaderCommands.htm"; }
        }
        #endregion

        #endregion
    }
}
