/*
 * Access control command of type AccessReaderForAndTAndD for one reader. It carries an extra
 * access time in seconds as a single byte, so the value is limited to 0 to 255.
 */
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{    
    [Serializable]
    public sealed class AccessReaderCommand : AccessControlCommand
    {
        private AccessReaderCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Creates a access reader command.
        /// </summary>
        public AccessReaderCommand(int readerNumber, byte extraAccessTimeSeconds)
            : base(AccessControlCommandType.AccessReaderForAndTAndD, readerNumber, extraAccessTimeSeconds)
        {
        }

        public AccessReaderCommand(byte[] messageData) : base(messageData) { }

        /// <summary>
        /// Returns message byte 3, the slot this getter expects the extraAccessTimeSeconds argument
        /// in. No unit conversion is applied.
        /// </summary>
        public byte ExtraAccessTime { get { return base.GetMessageByte(3); } }
    }
}
