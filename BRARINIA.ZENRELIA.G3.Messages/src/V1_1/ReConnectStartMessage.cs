/*
 * Control-unit message with id 1194 and no fields beyond the unit byte. The description pads the
 * unit to two digits, e.g. unit 7 gives "Reconnect start, CU 07".
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for ReConnectStartMessage.
	/// </summary>
	public class ReConnectStartMessage : ControlUnitMessage
	{
		public ReConnectStartMessage () : base (1194, 0)
		{
		}
		public ReConnectStartMessage (byte theControlUnit) : base (1194, theControlUnit)
		{
		}
		public ReConnectStartMessage (ByteArrayReader  theData) : base (theData)
		{
		}
		public ReConnectStartMessage (byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit) : 
			base (origin, 1194, dt, isSyncMessage, theControlUnit)
		{
		}

		public override string EventDescription
		{
			get
			{
				return string.Format ("Reconnect start, CU {0:00}", ControlUnit);
			}
		}
		protected override string BuildString()
		{
			string T = base.BuildString();
			// Labels the built text "SYNC START".
			BuildStringHelper.SetEvent(ref T, "SYNC START");
			return T;
		}
	}
}
