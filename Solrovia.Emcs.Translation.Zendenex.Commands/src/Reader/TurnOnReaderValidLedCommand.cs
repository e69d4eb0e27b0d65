/*
 * Builds and reads the command that lights one reader's valid LED for a set time. It uses the same
 * byte-3 packing as the invalid-LED form: TimeInMinutes tests the flag bit, and LedTimeOn clears
 * that bit to recover the duration.
 */
using System;
using System.Runtime.Serialization;
using Solrovia.Emcs.Translation.Encoding;
using Solrovia.Emcs.Translation.Zendenex.CommonUse;

namespace Solrovia.Emcs.Translation.Zendenex.Commands.Reader
{
    [Serializable]
    public sealed class TurnOnReaderValidLedCommand : AccessControlCommand
    {
        TurnOnReaderValidLedCommand(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        public TurnOnReaderValidLedCommand(int readerNumber, bool timeInMinutes, byte time) :
            base(AccessControlCommandType.TurnOnReaderValidLed, readerNumber, timeInMinutes, time)
        {

        }

        public TurnOnReaderValidLedCommand(byte[] messageData) : base(messageData)
        {
        }

        public bool TimeInMinutes => BytePacker.IsBitSet(GetMessageByte(3), Bitmasks.TimeInMinsBitmask);
        public byte LedTimeOn => BytePacker.ResetBit(GetMessageByte(3), Bitmasks.TimeInMinsBitmask);
    }
}
