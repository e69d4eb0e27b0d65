/*
 * Control-unit message with id 1195 and no fields beyond the unit byte. The description pads the
 * unit to two digits, e.g. unit 7 gives "Reconnect end, CU 07".
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for ReConnectEndMessage.
	/// </summary>
	public class ReConnectEndMessage : ControlUnitMessage
	{
		public ReConnectEndMessage () : base (1195, 0)
		{
		}
		public ReConnectEndMessage (ByteArrayReader  theData) : base (theData)
		{
		}
		public ReConnectEndMessage (byte theControlUnit) : base (1195, theControlUnit)
		{
		}
		public ReConnectEndMessage (byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit) : 
			base (origin, 1195, dt, isSyncMessage, theControlUnit)
		{
		}

		public override string EventDescription
		{
			get
			{
				return string.Format ("Reconnect end, CU {0:00}", ControlUnit);
			}
		}
		protected override string BuildString()
		{
			string T = base.BuildString();
			// Labels the built text "SYNC STOP".
			BuildStringHelper.SetEvent(ref T, "SYNC STOP");
			return T;
		}
	}
}
