using System;
using System.ComponentModel;
using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.PowerSupplies
{
    #region << Using >>
    #endregion

    /// <summary>
    /// <para>
    /// Objects of this class represent commands to turn power supply test mode on or off.
    /// </para>
    /// </summary>
    [Command]
    [Serializable]
    public class PowerSupplyTestModeCommand : PowerSupplyCommand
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
            // The code is PowerSupplyTestCommand and does not match the class name. Anything that
            // looks up this command must use the code string, not the class name.
            get { return "PowerSupplyTestCommand"; }
        }
        #endregion

        #endregion

    }
}
