/*
 * Checks a raw serial frame the same way as the V2_3 serial factory, then hands it to the V2_5
 * parsing. The length comes from the low seven bits of the first byte: zero gives a poll and even
 * lengths are rejected. Incomplete buffers give null, and a CRC16 check comes last.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_5
{
    public class SerialMessageFactory : MessageFactory
    {
        public SerialMessageFactory()
        {
        }

        public override IMessage CreateMessage(byte[] MessageData)
        {
            if (MessageData.Length == 0)
            {
                return null;
            }
            byte MessageLen = (byte)(MessageData[0] & 127);
            if (MessageLen == 0)
            {
                return new Poll();
            }
            if (MessageLen % 2 == 0)
            {
                return new OddLengthMessage();
            }
            // The CRC covers MessageLen + 3 bytes and two more bytes hold it, so length 7, for
            // example, needs at least 12 bytes.
            if (MessageData.Length < MessageLen + 5)
            {
                return null;
            }
            ushort CalculatedCRC16 = Tools.CRC16(MessageData, 0, MessageLen + 3);
            ushort ReceivedCRC16 = BitConverter.ToUInt16(MessageData, MessageLen + 3);
            if (CalculatedCRC16 != ReceivedCRC16)
            {
                return new CRC16FaultMessage(MessageData, CalculatedCRC16, ReceivedCRC16);
            }
            return CreateMessageNoCheck(MessageData);
        }
    }
}
