/*
 * Control-unit message with id 1063 and no fields beyond the unit byte. One constructor also
 * passes origin, time and sync flag to the base header.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for ReenablePrinterRequest.
	/// </summary>
	public class ReenablePrinterRequest : ControlUnitMessage
	{
		public ReenablePrinterRequest () 
			: base (1063, 0)
		{
			
		}
		public ReenablePrinterRequest (byte theControlUnit) 
			: base (1063, theControlUnit)
		{
		}
		public ReenablePrinterRequest (ByteArrayReader  D) : base (D)
		{
		}

		public ReenablePrinterRequest (byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit) 
			: base (origin, 1063, dt, isSyncMessage, theControlUnit)
		{
		}

		public override string EventDescription
		{
			get
			{
				return string.Format(ResManager.CommandReenablePrinter, ControlUnit);
			}
		}
		protected override string BuildString()
		{
			string T = base.BuildString();
			// Replaces the event label in the base-built text, which already holds the control
			// unit.
			BuildStringHelper.SetEvent(ref T, "PRINTER ENABLE");
			return T;
		}
	}
}
