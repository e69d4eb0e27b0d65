/*
 * Vault command that adds one enum choice of how the vault is opened, defaulting to
 * OpenCooperation. It also names itself with a fixed code string.
 */
namespace Solrovia.ApplicationServer.Common.CommandManagement.Commands.Vaults
{
    using System;
    using System.ComponentModel;
    using Solrovia.ApplicationServer.Common.CommandManagement.Attributes;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// Description: OpenVault command
    /// </summary>
    [Serializable]
    [Command(true)]
    public class OpenVaultCommand : VaultCommand
    {
        /// <summary>
        /// Starts as OpenCooperation, so a command created without touching the property carries
        /// that choice.
        /// </summary>
        private VaultOpenType vaultCommand = VaultOpenType.OpenCooperation;

        [Browsable(false)]
        public override string Code
        { get { return "OpenVaultCommand"; } }

        /// <summary>
        /// Display text for each enum value comes from the resource enum converter, using the key
        /// pattern given in the attribute.
        /// </summary>
        [LocDisplayName("CommandManagement_OpenVault_ImmediateOpenWithPermanentAccess_DisplayName")]
        [LocDescription("CommandManagement_OpenVault_ImmediateOpenWithPermanentAccess_Description")]
        [LocCategory("CommandManagement_OpenVault_ImmediateOpenWithPermanentAccess_Category")]
        [CLSCompliant(false)]
        [SolroviaResourceEnum("VaultOpenType_Enum_{0}")]
        [TypeConverter(typeof(SolroviaResourceEnumConverter))]
        public VaultOpenType VaultCommand
        {
            get { return vaultCommand; }
            set { vaultCommand = value; }
        }

        /// <summary>
        /// Returns the same page as the vault base, so the result does not change if this override
        /// is removed.
        /// </summary>
        [Browsable(false)]
        public override string HelpString
        { get { return @"VaultControllerCommands.htm"; } }
    }
}
