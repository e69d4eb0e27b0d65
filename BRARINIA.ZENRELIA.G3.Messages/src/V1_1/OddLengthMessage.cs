/*
 * Message with id 255 and no fields, whose description is the odd-length-message resource string.
 */
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for OddLengthMessage.
	/// </summary>
	public class OddLengthMessage : Message
	{
		public OddLengthMessage() : base (255)
		{
		}

		public override string EventDescription
		{
			get
			{
				return ResManager.Win128String_ODDLENGTHMESSAGE;
			}
		}
	}
}
