/*
 * Message with id 0 and no fields, whose description is the no-reply resource string.
 */
using BRARINIA.ZENRELIA.DotNetResources;


namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for NoReplyMessage.
	/// </summary>
	public class NoReplyMessage : Message
	{
		public NoReplyMessage() : base (0)
		{
		}
		public override string EventDescription
		{
			get
			{
				return ResManager.Win128String_NOREPLY;
			}
		}
	}
}
