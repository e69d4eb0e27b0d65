/*
 * Parameterless vault command identified by its PerformSeismicDetectorTestCommand code. It repeats
 * the vault help page already set by its base.
 */
namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Vaults
{
    using System;
    using System.ComponentModel;
    using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

    /// <summary>
    /// Description: Test seismic detector vault command
    /// </summary>
    [Serializable]
    [Command(true)]
    public class PerformSeismicDetectorTestCommand : VaultCommand
    {
        [Browsable(false)]
        public override string Code
        { get { return "PerformSeismicDetectorTestCommand"; } }

        /// <summary>
        /// Same value as the vault base returns; kept in step with it by hand.
        /// </summary>
        [Browsable(false)]
        public override string HelpString
        { get { return @"VaultControllerCommands.htm"; } }
    }
}
