/*
 * Control-unit message with id 1229 and no fields beyond the unit byte; e.g. unit 5 is described
 * as "WhoAreYouReply, CU 5".
 */
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for WhoAreYouReply.
	/// </summary>
	public class WhoAreYouReply : ControlUnitMessage
	{
		public WhoAreYouReply()
			: base (1229, 0)
		{
		}
		public WhoAreYouReply (byte CU)
			: base (1229, CU)
		{
		}
		public WhoAreYouReply (ByteArrayReader  D) : base (D)
		{
		}
		public override string EventDescription 
		{ 
			get
			{
				return "WhoAreYouReply, CU " + ControlUnit;
			}
		}
	}
}
