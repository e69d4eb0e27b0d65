/*
 * Describes the request that ends a configuration download to a display unit. It is built from
 * explicit units, defaults or a byte stream, and it has no body of its own.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Common.Tools;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	/// <summary>
	/// Closes a configuration download to a display unit. It has no payload.
	/// </summary>
	public class EndRS485UnitSSDDataRequest : DisplayUnitMessage
	{
		/// <summary>
		/// Takes (display unit, control unit) in base order, unlike the (cu, du) constructors that
		/// swap.
		/// </summary>
		public EndRS485UnitSSDDataRequest(byte theDisplayUnit, byte theControlUnit) 
			: base(3304, theDisplayUnit, theControlUnit)
		{
		}
		
		public EndRS485UnitSSDDataRequest() : base(3304, 0, 0)
		{
		}
		
		public EndRS485UnitSSDDataRequest(ByteArrayReader theData) : base(theData)
		{
		}
		
		public override string EventDescription {
			get {return string.Format(Texts.Latest.Texts.EndDUSSDDataEventPattern,
                                      DisplayUnit, ControlUnit);}
		}				
	}
}
