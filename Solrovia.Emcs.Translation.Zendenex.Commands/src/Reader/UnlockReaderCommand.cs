/*
 * UnlockReaderUntilNextOperation command for one reader. It carries an unlock time in minutes as a
 * single byte.
 */
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class UnlockReaderCommand : AccessControlCommand
    {
        private UnlockReaderCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Creates an unlock reader command.
        /// </summary>
        public UnlockReaderCommand(int readerNumber, byte unlockTimeMinutes)
            : base(AccessControlCommandType.UnlockReaderUntilNextOperation, readerNumber, unlockTimeMinutes)
        {
        }

        public UnlockReaderCommand(byte[] messageData) : base(messageData) { }

        /// <summary>
        /// Returns message byte 3 as stored, the slot this getter expects unlockTimeMinutes in. No
        /// flag bit is removed.
        /// </summary>
        public byte UnlockTime { get { return base.GetMessageByte(3); } }
    }
}
