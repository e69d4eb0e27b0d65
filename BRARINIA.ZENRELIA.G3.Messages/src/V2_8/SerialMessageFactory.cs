using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V2_8
{
	/// <summary>
	/// Serial message factory to be used for serial devices like displayunits and serial line adaptor.
	/// </summary>
	public class SerialMessageFactory : MessageFactory
	{
		/// <summary>
		/// Overrides the base class CreateMessage message factory method.
		/// The crc is checked and and a new message instance is created using the base class method.
		/// </summary>
		/// <param name="MessageData">the bytearray containing the message</param>
		/// <returns>a new message instance</returns>
		public override IMessage CreateMessage(byte[] MessageData)
        {
            // This is the same framing check as the V3_0 serial factory: an empty frame gives
            // null, a length byte of 0 gives Poll, and an even length byte gives OddLengthMessage.
            if (MessageData.Length == 0)
                return null;
            byte EncapsulateByte = (byte)(MessageData[0] & 0x7F);
            if (EncapsulateByte == 0)
                return new Poll();

            if (EncapsulateByte % 2 == 0)
                return new OddLengthMessage();

            // The frame must hold length byte + 5 bytes, otherwise the method returns null; for
            // example a length byte of 7 needs 12 bytes.
            if (MessageData.Length < EncapsulateByte + 5)
                return null;

            // The CRC is computed over the first length byte + 3 bytes and checked against the
            // next two bytes, read little-endian.
            ushort messageCRC = Tools.CRC16(MessageData, 0, EncapsulateByte + 3);
			ushort datapackageCRC = BitConverter.ToUInt16(MessageData, EncapsulateByte + 3);
			if(messageCRC != datapackageCRC)
			{
				return new CRC16FaultMessage(MessageData, messageCRC, datapackageCRC);
			}
			return CreateMessageNoCheck(MessageData);
		}//CreateMessage
	}//Class SerialMessageFactory
}//Namespace BRARINIA.ZENRELIA.G3.Messages.V2_8
