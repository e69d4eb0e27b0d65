/*
 * Control-unit message with id 1176 and no fields beyond the unit byte. Its description is one
 * fixed text, the same for every unit.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for ResetFireFanControlSystemRequest.
	/// </summary>
	public class ResetFireFanControlSystemRequest : ControlUnitMessage
	{
		public ResetFireFanControlSystemRequest () 
		: base (1176, 0)
		{
		}
		public ResetFireFanControlSystemRequest (byte theControlUnit) 
			: base (1176, theControlUnit)
		{
		}
		public ResetFireFanControlSystemRequest (ByteArrayReader  D) : base (D)
		{
		}
		public override string EventDescription
		{
			get
			{
				return Texts.ResetFireFanControlSystemCommandEventString;
			}
		}
	}
}
