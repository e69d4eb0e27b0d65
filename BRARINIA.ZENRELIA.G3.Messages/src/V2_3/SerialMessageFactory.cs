/*
 * Validates a raw serial frame before parsing it. The low seven bits of the first byte give the
 * length: zero means a poll and even lengths are rejected. A short buffer gives null, and a CRC16
 * mismatch gives a fault message.
 */
using System;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.G3.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_3
{
  public class SerialMessageFactory : MessageFactory
  {
    public override IMessage CreateMessage(byte[] MessageData)
    {
      if (MessageData.Length == 0)
      {
        return null;
      }
      byte MessageLen = (byte)(MessageData[0] & 0X7F);

      if (MessageLen == 0)
      {
        return new Poll();
      }
      else if ((MessageLen % 2) == 0)
      {
        return new OddLengthMessage();
      }
      else if (MessageData.Length < MessageLen + 5)
      {
        return null;
      }
      else
      {
        // Example: first byte 0x85 gives length 5. The buffer then needs 10 bytes; the CRC covers
        // bytes 0 to 7, and the received CRC sits in bytes 8 and 9.
        ushort CalculatedCRC16 = BRARINIA.ZENRELIA.Common.Tools.Tools.CRC16(MessageData, 0, (ushort)(MessageLen + 3));
        ushort ReceivedCRC16 = System.BitConverter.ToUInt16(MessageData, MessageLen + 3);
        if (CalculatedCRC16 != ReceivedCRC16)
        {
          return new CRC16FaultMessage(MessageData, CalculatedCRC16, ReceivedCRC16);
        }
        return CreateMessageNoCheck(MessageData);
      }
    }
  }
}
