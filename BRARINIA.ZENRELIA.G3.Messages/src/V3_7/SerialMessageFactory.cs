/*
 * Validates a serial frame's length and CRC, then decodes it through the V3_7 factory.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using static BRARINIA.ZENRELIA.Common.Tools.Tools;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages.V3_7
{
  public class SerialMessageFactory : MessageFactory
  {
    public SerialMessageFactory()
    {
    }

    public override IMessage CreateMessage(byte[] MessageData)
    {
      if (MessageData.Length == 0) return null;
      byte len = (byte)(MessageData[0] & 0x7F);

      if (len == 0) return new Poll();
      if (len % 2 == 0) return new OddLengthMessage();

      // Length value 9 requires 14 bytes: CRC over bytes 0 to 11, and the stored CRC in bytes 12
      // and 13.
      if (MessageData.Length < len + 5) return null;
      ushort calc_crc = CRC16(MessageData, 0, (char)(len + 3));
      ushort crc = System.BitConverter.ToUInt16(MessageData, len + 3);

      if (calc_crc != crc) return new CRC16FaultMessage(MessageData, calc_crc, crc);

      return CreateMessageNoCheck(MessageData);
    }
  }
}
