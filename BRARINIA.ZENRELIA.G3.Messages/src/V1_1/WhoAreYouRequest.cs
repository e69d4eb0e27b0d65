/*
 * Message with id 1228 that, unlike its reply, carries no control unit byte and describes itself
 * by its class name.
 */
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for WhoAreYouRequest.
	/// </summary>
	public class WhoAreYouRequest : Message
	{
		public WhoAreYouRequest()
			: base (1228)
		{
		}
		public WhoAreYouRequest (ByteArrayReader  D) : base (D)
		{
		}
		public override string EventDescription 
		{ 
			get
			{
				return "WhoAreYouRequest";
			}
		}
	}
}
