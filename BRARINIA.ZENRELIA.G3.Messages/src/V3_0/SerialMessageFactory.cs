using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.G3.Messages.V3_0
{
	/// <summary>
	/// Serial message factory to be used for serial devices like displayunits and serial line adaptor.
	/// </summary>
	public class SerialMessageFactory : MessageFactory
	{
		public SerialMessageFactory() { }
		/// <summary>
		/// Overrides the base class CreateMessage message factory method.
		/// The crc is checked and and a new message instance is created using the base class method.
		/// </summary>
		/// <param name="MessageData">the bytearray containing the message</param>
		/// <returns>a new message instance</returns>
		public override IMessage CreateMessage(byte[] MessageData)
		{
			// An empty frame yields null rather than an exception, because MessageData[0] would
			// throw on the next line.
			if (MessageData.Length == 0)
				return null;
			// The top bit of the first byte is masked off, so 0x85 and 0x05 both give a length
			// byte of 5.
			byte EncapsulateByte = (byte)(MessageData[0] & 0x7F);
			if (EncapsulateByte == 0)
                return new Poll();

            // An even length byte gives an OddLengthMessage marker and no CRC check is done.
            if (EncapsulateByte % 2 == 0)
                return new OddLengthMessage();

            // A complete frame is length byte + 5 bytes: the first byte, the 2-byte message
            // number, the payload and the 2-byte CRC. For a length byte of 5 that is 10 bytes; a
            // shorter array gives null.
            if (MessageData.Length < EncapsulateByte + 5)
                return null;

            // The CRC covers bytes 0 to length byte + 2 and is compared with the little-endian
            // ushort stored right after them.
            ushort messageCRC = Tools.CRC16(MessageData, 0, EncapsulateByte + 3);
			ushort datapackageCRC = BitConverter.ToUInt16(MessageData, EncapsulateByte + 3);
			if(messageCRC != datapackageCRC)
			{
				// A CRC mismatch gives a CRC16FaultMessage with both values instead of null, so
				// the caller can report the bad frame.
				return new CRC16FaultMessage(MessageData, messageCRC, datapackageCRC);
			}
			return CreateMessageNoCheck(MessageData);
		}//CreateMessage
	}//Class SerialMessageFactory
}//Namespace BRARINIA.ZENRELIA.G3.Messages.V3_0
