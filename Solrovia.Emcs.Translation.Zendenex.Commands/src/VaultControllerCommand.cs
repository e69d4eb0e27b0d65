using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;
using System.ComponentModel.DataAnnotations;
using Solrovia.Emcs.Translation.Zendenex.Events;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Describes a vault controller command
    /// </summary>
    [Serializable]
    public sealed class VaultControllerCommand : SystemCommand
    {
        /// <summary>
        /// Used by the runtime serializer to rebuild a saved instance.
        /// </summary>
        private VaultControllerCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="VaultControllerCommand"/> class
        /// </summary>
        /// <param name="commandType">The <see cref="VaultCommandType"/> for this command</param>
        /// <param name="vaultNo">The vault number for this command</param>
        /// <param name="openingMode">The <see cref="VaultOpenMode"/> for this command</param>
        public VaultControllerCommand(VaultCommandType commandType, byte vaultNo, VaultOpenMode openingMode)
            : base(SystemCommandType.VaultControllerCommand, new byte[] { (byte)commandType, vaultNo, (byte)openingMode})
        {
        }

        /// <summary>
        /// Constructs a new instance of the <see cref="VaultControllerCommand"/> class based on the original message data
        /// </summary>
        /// <param name="data">The data frame for the command</param>
        public VaultControllerCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// The <see cref="VaultCommandType"/> for this command
        /// </summary>
        public VaultCommandType CommandType { get { return (VaultCommandType)GetMessageByte(SystemCommandData.FirstDataOffset); } }

        /// <summary>
        /// The vault number for this command
        /// </summary>
        [Range(0, 16)]
        public byte Vault { get { return GetMessageByte(SystemCommandData.FirstDataOffset + 1); } }

        /// <summary>
        /// The <see cref="VaultOpenMode"/> for this command
        /// </summary>
        public VaultOpenMode OpenMode { get { return (VaultOpenMode)GetMessageByte(SystemCommandData.FirstDataOffset + 2); } }

        protected override ReadOnlyCollection<string> FieldTags { get { return new ReadOnlyCollection<string>(tags); } }

        /// <summary>
        /// vaultNo goes out unchanged, not minus one like areas and keypads, and "params" is the
        /// VaultOpenMode byte. CommandType reads the first data byte back as the
        /// VaultCommandType.
        /// </summary>
        private static readonly string[] tags = new string[] { "commandNumber", "vaultCmd", "vaultNo", "params" };
    }
}
