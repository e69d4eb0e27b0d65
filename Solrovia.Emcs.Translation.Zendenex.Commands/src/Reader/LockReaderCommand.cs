/*
 * LockReaderUntilNextOperation command for one reader. It carries a lock time in minutes as a
 * single byte.
 */
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using System;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class LockReaderCommand : AccessControlCommand
    {
        private LockReaderCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Creates a lock reader command
        /// </summary>
        public LockReaderCommand(int readerNumber, byte lockTimeMinutes)
            : base(AccessControlCommandType.LockReaderUntilNextOperation, readerNumber, lockTimeMinutes)
        {
        }

        public LockReaderCommand(byte[] messageData) : base(messageData) { }

        /// <summary>
        /// Returns message byte 3 unchanged, the slot this getter expects lockTimeMinutes in. No
        /// minutes flag is split off here.
        /// </summary>
        public byte LockTime { get { return base.GetMessageByte(3); } }
    }
}
