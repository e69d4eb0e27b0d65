/*
 * DisableEgressForOrUntilNextOperation command for one reader. It carries a duration and a minutes
 * flag, and the getters decode both from a single shared message byte.
 */
using Solrovia.Emcs.Translation.Zendenex.Commands;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;
using Solrovia.Emcs.Translation.Zendenex.Exceptions;
using Solrovia.Emcs.Translation.Encoding;
using System;
using System.Runtime.Serialization;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class DisableEgressCommand : AccessControlCommand
    {
        private DisableEgressCommand(SerializationInfo info, StreamingContext context) : base(info, context) { }


        /// <summary>
        /// Creates a disable egress command
        /// </summary>
        public DisableEgressCommand(int readerNumber, bool timeInMinutes, byte time)
            : base(AccessControlCommandType.DisableEgressForOrUntilNextOperation, readerNumber, timeInMinutes, time)
        {
        }

        public DisableEgressCommand(byte[] messageData) : base(messageData) { }

        /// <summary>
        /// Tests the Bitmasks.Bit07 bit of message byte 3. DisableTime clears that bit from the
        /// same byte, so the flag never adds to the returned time.
        /// </summary>
        public bool TimeInMinutes { get { return BytePacker.IsBitSet(this.GetMessageByte(3), Bitmasks.Bit07); } }

        public byte DisableTime { get { return BytePacker.ResetBit(this.GetMessageByte(3), Bitmasks.Bit07); } }
    }
}
