/*
 * Vault command with no parameters of its own. It is told apart only by its DeisolateVaultCommand
 * code and takes its id, window type and help from the vault base.
 */
namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Vaults
{
    using System;
    using System.ComponentModel;
    using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

    /// <summary>
    /// Description: DeisolateVaultCommand
    /// </summary>
    [Serializable]
    [Command(true)]
    public class DeisolateVaultCommand : VaultCommand
    {
        [Browsable(false)]
        public override string Code
        { get { return "DeisolateVaultCommand"; } }
    }
}
