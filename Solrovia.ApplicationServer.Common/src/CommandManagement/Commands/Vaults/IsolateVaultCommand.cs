/*
 * Vault command with no extra parameters. Its IsolateVaultCommand code is all that sets it apart
 * from the vault base it inherits from.
 */
namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Vaults
{
    using System;
    using System.ComponentModel;
    using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;

    /// <summary>
    /// Description: IsolateVaultCommand
    /// </summary>
    [Serializable]
    [Command(true)]
    public class IsolateVaultCommand : VaultCommand
    {
        [Browsable(false)]
        public override string Code
        { get { return "IsolateVaultCommand"; } }
    }
}
