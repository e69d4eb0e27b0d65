/*
 * Prepends the length as one byte, so 5 bytes become 6 bytes starting with 5. It then builds the
 * message without checking.
 */
using BRARINIA.ZENRELIA.IMsgDev;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class MessageFactoryV2_0 : MessageFactory
	{
		public override IMessage CreateMessage(byte[] MessageData)
		{
			byte[] messageData = new byte[MessageData.Length + 1];
			messageData[0] = (byte)MessageData.Length;
			MessageData.CopyTo(messageData, 1);
			return CreateMessageNoCheck(messageData);
		}
	}
}
