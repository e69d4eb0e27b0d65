using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class SetAreaCountCommand : AccessControlCommand
    {
        SetAreaCountCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// The area number goes in the reader-number slot, and the count goes in the data byte.
        /// </summary>
        public SetAreaCountCommand(byte areaNumber, byte countValue) : base(AccessControlCommandType.SetAreaCount, areaNumber, countValue)
        {
        }

        public SetAreaCountCommand(byte[] data) : base(data)
        {
        }
        // the way I interpret the manual, this command has a byte[4]. First 2 bytes to make area number = 0000000 to 255
        // third byte for area count
        // fourth byte is last of command = 0xFF.
        public byte AreaNumber => (byte) ReaderNumber;
        /// <summary>
        /// The count is read from byte 3, where the data argument lands.
        /// </summary>
        public byte Count => GetMessageByte(3);
    }
}
