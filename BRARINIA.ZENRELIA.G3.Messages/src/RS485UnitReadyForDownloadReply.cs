/*
 * Reply telling that a display unit is ready for an SSD download, with identifier 3301 and no
 * fields beyond the display-unit header. Its description names the display unit, then the control
 * unit.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Common.Tools;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class RS485UnitReadyForDownloadReply : DisplayUnitMessage
	{
		public RS485UnitReadyForDownloadReply() : base(3301, 0, 0)
		{
		}
		
		public RS485UnitReadyForDownloadReply(byte theDisplayUnit, byte theControlUnit) : base(3301, theDisplayUnit, theControlUnit)
		{
		}
		
		public RS485UnitReadyForDownloadReply(ByteArrayReader theData) : base(theData)
		{
		}
		
		public override string EventDescription {
			get {
				return string.Format(Texts.Latest.Texts.DUReadyForDownloadEventPattern, DisplayUnit, ControlUnit);
			}						
		}				
		
	}
}
