/*
 * Builds and reads the command that lights one reader's invalid LED for a set time. The time and a
 * minutes flag share message byte 3. TimeInMinutes tests the flag bit and LedTimeOn clears it, so
 * the time value has to leave that bit free.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class TurnOnReaderInvalidLedCommand : AccessControlCommand
    {
        TurnOnReaderInvalidLedCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public TurnOnReaderInvalidLedCommand(int readerNumber, bool timeInMinutes, byte time) :
            base(AccessControlCommandType.TurnOnReaderInvalidLed, readerNumber, timeInMinutes, time)
        {
        }

        public TurnOnReaderInvalidLedCommand(byte[] messageData) : base(messageData)
        {
        }
        
        public bool TimeInMinutes => BytePacker.IsBitSet(GetMessageByte(3), Bitmasks.TimeInMinsBitmask);
        public byte LedTimeOn => BytePacker.ResetBit(GetMessageByte(3), Bitmasks.TimeInMinsBitmask);
    }
}
