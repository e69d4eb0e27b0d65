/*
 * Builds and reads the access-control command that turns on a reader's spare output for a given
 * time. The time and a flag choosing minutes share message byte 3. TimeInMinutes tests the flag
 * bit and TurnOnTime clears it, so any time value that uses that bit reads back as the flag.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class ActivateReaderSpareOutputCommand : AccessControlCommand
    {
        ActivateReaderSpareOutputCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public ActivateReaderSpareOutputCommand(int readerNumber, bool timeInMinutes, byte time) :
            base(AccessControlCommandType.ActivateReaderSpareOutput, readerNumber, timeInMinutes, time)
        {
        }

        public ActivateReaderSpareOutputCommand(byte[] messageData) : base(messageData)
        {
        }

        public bool TimeInMinutes => BytePacker.IsBitSet(GetMessageByte(3), Bitmasks.TimeInMinsBitmask);
        public byte TurnOnTime => BytePacker.ResetBit(GetMessageByte(3), Bitmasks.TimeInMinsBitmask);
    }
}
