/*
 * Control-unit message with id 1920 and no fields beyond the unit byte. Its description fills the
 * reset-alarm-counter pattern with an empty string, not the unit number.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBL128;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for ResetAlarmCounterRequest.
	/// </summary>
	public class ResetAlarmCounterRequest : ControlUnitMessage
	{
		public ResetAlarmCounterRequest () 
			: base (1920, 0)
		{
		}
		public ResetAlarmCounterRequest (byte theControlUnit) 
			: base (1920, theControlUnit)
		{
		}
		public ResetAlarmCounterRequest (ByteArrayReader  D) : base (D)
		{
		}
		public override string EventDescription
		{
			get
			{
				return string.Format(Texts.ResetAlarmCounterCommandEventPattern, "");
			}
		}
	}
}
