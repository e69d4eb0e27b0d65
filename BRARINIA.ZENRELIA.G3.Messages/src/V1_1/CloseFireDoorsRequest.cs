/*
 * Builds and parses the control-unit message with id 1177. It carries no fields beyond the unit
 * byte, and its description fills the door-close pattern with an empty string.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for CloseFireDoorsRequest.
	/// </summary>
	public class CloseFireDoorsRequest : ControlUnitMessage
	{
		public CloseFireDoorsRequest () 
			: base (1177, 0)
		{
		}
		public CloseFireDoorsRequest (byte theControlUnit) 
			: base (1177, theControlUnit)
		{
		}
		public CloseFireDoorsRequest (ByteArrayReader  D) : base (D)
		{
		}
		public override string EventDescription
		{
			get
			{
				return string.Format(Texts.MainDoorCloseEventPattern, "");
			}
		}
	}
}
