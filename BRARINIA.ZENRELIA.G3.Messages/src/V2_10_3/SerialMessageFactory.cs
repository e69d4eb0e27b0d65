using System;
using BRARINIA.ZENRELIA.Common;
using Tools = BRARINIA.ZENRELIA.Common.Tools.Tools;
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_10_3
{
    public class SerialMessageFactory : MessageFactory
    {
        override public IMessage CreateMessage(byte[] MessageData)
        {
            if (MessageData.Length == 0)
                return new OddLengthMessage();

            byte _DataLen= (byte)(MessageData[0] & 0x7F);
            // note HIBID is ignored for G3 messages here so that 
            // incoming messages from G3 and G4 panels can be identified correctly.
            if (0 == _DataLen)
            {
                return new Poll();
            }

            // An even length is treated as malformed.
            if (0 == _DataLen % 2)
                return new OddLengthMessage();

            // Frame layout is length byte, two more bytes, DataLen data bytes, then a two-byte
            // CRC; e.g. DataLen 3 needs at least 8 bytes.
            if (MessageData.Length < _DataLen + 5)
                return new OddLengthMessage();

            // CRC covers everything before the trailing two CRC bytes.
            ushort _crc16Calc = Tools.CRC16(MessageData, 0, _DataLen + 3);
            // Read little-endian, low byte first.
            ushort _crc16Read = BitConverter.ToUInt16(MessageData, _DataLen + 3);    // compare CRC high low byte issue (eg th crc message has 8 bytes)
            if (_crc16Calc != _crc16Read)
                return new CRC16FaultMessage(MessageData, _crc16Calc, _crc16Read);

            return CreateMessageNoCheck(MessageData);
        }
    }
}
