/*
 * Control-unit message with id 1062 and no fields beyond the unit byte. One constructor also
 * passes origin, time and sync flag to the base header.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for DisablePrinterRequest.
	/// </summary>
	public class DisablePrinterRequest : ControlUnitMessage
	{
		public DisablePrinterRequest () 
			: base (1062, 0)
		{
			
		}
		public DisablePrinterRequest (byte theControlUnit) 
			: base (1062, theControlUnit)
		{
		}
		public DisablePrinterRequest (ByteArrayReader  D) : base (D)
		{
		}

		public DisablePrinterRequest (byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit) 
			: base (origin, 1062, dt, isSyncMessage, theControlUnit)
		{
		}

		public override string EventDescription
		{
			get
			{
				return string.Format(ResManager.CommandDisablePrinter, ControlUnit);
			}
		}
		protected override string BuildString()
		{
			string T = base.BuildString();
			// Replaces the event label in the text the base classes built, which already holds the
			// control unit.
			BuildStringHelper.SetEvent(ref T, "PRINTER DISABLE");
			return T;
		}
	}
}
