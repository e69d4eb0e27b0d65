using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Keypads
{
    #region << Using >>
    #endregion

    /// <summary>
    /// <para>
    /// Objects of this class represent commands to lockout mode for a keypad.
    /// </para>
    /// </summary>
    [Command(publishable: true)]
    [Serializable]
    public class KeypadLockoutModeCommand : KeypadCommand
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
            // The code is KeypadLockoutCommand and does not include "Mode". The command has no
            // settings, and its help page comes from KeypadCommand.
            get { return "KeypadLockoutCommand"; }
        }
        #endregion

        #endregion
    }
}
