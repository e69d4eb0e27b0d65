/*
 * Control-unit message with id 1019 and no fields beyond the unit byte. The description uses the
 * restart pattern with the unit number.
 */
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.ControlUnitTexts.EBLG3;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for RestartControlUnitRequest.
	/// </summary>
	public class RestartControlUnitRequest : ControlUnitMessage
	{
		public RestartControlUnitRequest () : base (1019, 0)
		{
		}
		public RestartControlUnitRequest (byte theControlUnit) : base (1019, theControlUnit)
		{
		}
		public RestartControlUnitRequest (ByteArrayReader  D) : base (D)
		{
		}
		public override string EventDescription
		{
			get
			{
				return string.Format (Texts.RestartCUCommandEventPattern, ControlUnit);
			}
		}
		/// <summary>
		/// On top of the base text, sets the unit again, a general code of 0, a restart address of
		/// 0 and the label "RESTART".
		/// </summary>
		protected override string BuildString()
		{
			string T = base.BuildString();
			BuildStringHelper.SetControlUnit(ref T, ControlUnit);
			BuildStringHelper.SetGeneralCode(ref T, 0);
			BuildStringHelper.SetRestartAddress(ref T, 0);
			BuildStringHelper.SetEvent(ref T, "RESTART");
			return T;
		}
	}
}
