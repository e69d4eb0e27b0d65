/*
 * Base for vault commands. It relabels the inherited object id for vaults, reports the vault
 * window type and points help at the vault controller page.
 */
namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Vaults
{
    using System;
    using System.ComponentModel;
    using Solrovia.ApplicationServer.Common.CommandManagement.Enums;

    /// <summary>
    /// Description: Generic serializable vault command
    /// </summary>
    [Serializable]
    public class VaultCommand : AbstractCommand
    {
        /// <summary>
        /// The getter and setter defer to the base field, which defaults to -1. Only the name and
        /// description keys are vault-specific.
        /// </summary>
        [LocDisplayName("CommandManagement_Vault_ObjectId_DisplayName")]
        [LocDescription("CommandManagement_Vault_ObjectId_Description")]
        [LocCategory("CommandManagement_AbstractCommand_ObjectId_Category")]
        public override int ObjectId
        {
            get { return base.ObjectId; }
            set { base.ObjectId = value; }
        }

        [Browsable(false)]
        public override CommandWindowType WndType
        { get { return CommandWindowType.Vault; } }

        /// <summary>
        /// Derived vault commands inherit this help page unless they override it again.
        /// </summary>
        [Browsable(false)]
        public override string HelpString
        { get { return @"VaultControllerCommands.htm"; } }
    }
}
