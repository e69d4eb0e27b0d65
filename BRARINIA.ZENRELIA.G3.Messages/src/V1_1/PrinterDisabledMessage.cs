/*
 * Control-unit message with id 1064 and no fields beyond the unit byte, shown as a
 * printer-disabled event for that unit. One constructor also sets the base origin, time and sync
 * flag.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
	/// <summary>
	/// Summary description for PrinterDisabledMessage.
	/// </summary>
	public class PrinterDisabledMessage : ControlUnitMessage
	{
		public PrinterDisabledMessage () 
			: base (1064, 0)
		{
			
		}
		public PrinterDisabledMessage (byte theControlUnit) 
			: base (1064, theControlUnit)
		{
		}
		public PrinterDisabledMessage (ByteArrayReader  D) : base (D)
		{
		}
		public PrinterDisabledMessage (byte origin, DateTime dt, bool isSyncMessage, byte theControlUnit) 
			: base (origin, 1064, dt, isSyncMessage, theControlUnit)
		{
		}
		public override string EventDescription
		{
			get
			{
				return string.Format(ResManager.EventPatternPrinterDisabled, ControlUnit);
			}
		}
		protected override string BuildString()
		{
			string T = base.BuildString();
			// Sets the label "PRINTER DISABLED" in text that already carries the unit.
			BuildStringHelper.SetEvent(ref T, "PRINTER DISABLED");
			return T;
		}
	}
}
