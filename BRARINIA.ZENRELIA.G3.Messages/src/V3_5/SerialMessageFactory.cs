using BRARINIA.ZENRELIA.Common.Tools;
using static BRARINIA.ZENRELIA.Common.Tools.Tools;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages.V3_5
{
  public class SerialMessageFactory : MessageFactory
  {
    public SerialMessageFactory()
    {
    }

    public override IMessage CreateMessage(byte[] MessageData)
    {
      // An empty buffer gives null, but a zero length value in byte 0 gives a Poll.
      if (MessageData.Length == 0) return null;
      byte len = (byte)(MessageData[0] & 0x7F);

      if (len == 0) return new Poll();
      if (len % 2 == 0) return new OddLengthMessage();

      // Worked check: a length value of 7 needs at least 12 bytes, with the CRC computed over
      // bytes 0 to 9 and read from bytes 10 and 11.
      if (MessageData.Length < len + 5) return null;
      ushort calc_crc = CRC16(MessageData, 0, (char)(len + 3));
      ushort crc = System.BitConverter.ToUInt16(MessageData, len + 3);

      if (calc_crc != crc) return new CRC16FaultMessage(MessageData, calc_crc, crc);

      return CreateMessageNoCheck(MessageData);
    }
  }
}
