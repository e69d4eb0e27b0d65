/*
 * Inovonics command that registers a transmitter input. It sends the 254 marker and a zero-based
 * input index, and converts the index back to one-based on read.
 */
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Collections.ObjectModel;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands
{
    /// <summary>
    /// Represents an Inovonics RegisterTransmitter command to the panel.
    /// </summary>
    [Serializable]
    public sealed class RegisterTransmitterCommand : InovonicsCommand
    {
        private static readonly string[] tags =
        {
            "inputNumber"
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
        private RegisterTransmitterCommand(SerializationInfo info, StreamingContext context) : base(info,context) { }

        /// <summary>
        /// Casts to byte before the base ushort constructor subtracts one. For example, 300 becomes
        /// 44 and is then stored as 43.
        /// </summary>
        public RegisterTransmitterCommand(ushort inputNumber) :
            base((byte)inputNumber) { }
        public RegisterTransmitterCommand(byte[] data) : base(data)
        { }

        /// <summary>
        /// Adds one to message byte 2: a stored 4 reads as 5. Because inputs 0 and 1 are both
        /// stored as 0, either one reads back as 1.
        /// </summary>
        public byte InputNumber { get { return (byte)(base.GetMessageByte(2) + 1); } }
    }
}
