/*
 * Control-unit message with id 1065 and no fields beyond the unit byte, shown as a
 * printer-reenabled event for that unit. One constructor also sets the base origin, time and sync
 * flag.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for PrinterReenabledMessage.
	/// </summary>
	public class PrinterReenabledMessage : ControlUnitMessage
	{
		public PrinterReenabledMessage () 
			: base (1065, 0)
		{
			
		}
		public PrinterReenabledMessage (byte theControlUnit) 
			: base (1065, theControlUnit)
		{
		}
		public PrinterReenabledMessage (ByteArrayReader  D) : base (D)
		{
		}
		public PrinterReenabledMessage (byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit) 
			: base (origin, 1065, dt, isSyncMessage, theControlUnit)
		{
		}
		public override string EventDescription
		{
			get
			{
				return string.Format(ResManager.EventPatternPrinterReenabled, ControlUnit);
			}
		}
		protected override string BuildString()
		{
			string T = base.BuildString();
			// Sets the label "PRINTER ENABLED" in text that already carries the unit.
			BuildStringHelper.SetEvent(ref T, "PRINTER ENABLED");
			return T;
		}
	}
}
