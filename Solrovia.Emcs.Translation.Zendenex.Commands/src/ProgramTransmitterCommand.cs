/*
 * Inovonics command that carries a transmitter option byte and an address byte. It is built
 * through the two-byte InovonicsCommand constructor, and its getters read both bytes back by
 * message index.
 */
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    [Serializable]
    public sealed class ProgramTransmitterCommand : InovonicsCommand
    {
        /// <summary>
        /// Field names for the two payload bytes. These replace the five-name list of the base
        /// class for this type.
        /// </summary>
        private static readonly string[] tags =
        {
            "transmitterOption",
            "transmitterAddress"
        };

        #region SystemCommand Members
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }
        #endregion

        /// <summary>
        /// Deserialization constructor.
        /// </summary>
        private ProgramTransmitterCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }
        public ProgramTransmitterCommand(byte transmitterOption, byte transmitterAddress) : base(transmitterOption, transmitterAddress) { }
        public ProgramTransmitterCommand(byte[] data) : base(data) { }

        /// <summary>
        /// Reads message byte 1, in the same order the constructor passes transmitterOption.
        /// TransmitterAddress follows at byte 2.
        /// </summary>
        public byte TransmitterOption { get { return base.GetMessageByte(1); } }

        public byte TransmitterAddress { get { return base.GetMessageByte(2); } }
    }
}
