/*
 * Checks a serial frame's length byte and CRC, and passes only frames whose CRC matches to the
 * V2_4 factory's decoder.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_4
{
    public class SerialMessageFactory : MessageFactory
    {
        #region Methods

        public override IMessage CreateMessage(byte[] MessageData)
        {
            if (MessageData.Length == 0) return null;
            byte length = (byte)(MessageData[0] & 0x7F); // Remove last bit
            if (length == 0) return new Poll();
            if (length % 2 == 0) return new OddLengthMessage();
            // A frame is the length byte, length + 2 further bytes and a 2-byte CRC. First byte
            // 0x83 gives length 3, so the frame needs 8 bytes, the CRC covers bytes 0 to 5 and the
            // stored CRC sits at bytes 6 and 7.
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
