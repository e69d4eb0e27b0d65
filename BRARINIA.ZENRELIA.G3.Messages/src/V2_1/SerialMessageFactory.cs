using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_1
{
    public class SerialMessageFactory : MessageFactory
    {
        #region Methods

        public override IMessage CreateMessage(byte[] MessageData)
        {
            // The low 7 bits of the first byte give the payload length, and the top bit is
            // ignored. A length of 0 means a poll and an even length is rejected. The CRC covers
            // length + 3 bytes and is read little-endian right after them; for example, length 5
            // checks bytes 0 to 7 and reads the CRC from bytes 8 and 9.
            if (MessageData.Length == 0) return null;
            byte length = (byte)(MessageData[0] & 0x7F); // Remove last bit
            if (length == 0) return new Poll();
            // This check runs before any indexing, so an odd-length frame never reaches the CRC
            // read. A buffer shorter than length + 5 bytes gives null.
            if (length % 2 == 0) return new OddLengthMessage();
            if (MessageData.Length < length + 5) return null;
            // First check CRC
            ushort theCalculatedCRC = BRARINIA.ZENRELIA.Common.Tools.Tools.CRC16(MessageData, 0, length + 3);
            ushort theRCRC = System.BitConverter.ToUInt16(MessageData, length + 3);
            if (theCalculatedCRC != theRCRC) return new CRC16FaultMessage(MessageData, theCalculatedCRC, theRCRC);

            return CreateMessageNoCheck(MessageData);
        }

        #endregion Methods
    }
}
