/*
 * Control-unit message with id 7204 that carries nothing beyond the unit byte. It uses unit 0 by
 * default and describes itself by its class name.
 */
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for GetSerialNumberRequest.
	/// </summary>
	public class GetSerialNumberRequest : ControlUnitMessage
	{
		public GetSerialNumberRequest () 
			: base (7204, 0)
		{
			
		}
		public GetSerialNumberRequest (byte theControlUnit) 
			: base (7204, theControlUnit)
		{
		}
		public GetSerialNumberRequest (ByteArrayReader  D) : base (D)
		{
		}
		public override string EventDescription 
		{ 
			get
			{
				return "GetSerialNumberRequest";
			}
		}
	}
}
