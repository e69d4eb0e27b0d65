/*
 * Request preparing an SSD download to a display unit, with identifier 3300, holding a calculated
 * message count alongside the display-unit header.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Common.Tools;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class PrepareRS485UnitSSDDownloadRequest : DisplayUnitMessage
	{
		private ushort calculatedNumberOfMessages;
		public ushort CalculatedNumberOfMessages
		{
			get	{
				return calculatedNumberOfMessages;
			}
		}
		
		public PrepareRS485UnitSSDDownloadRequest() : base(3300, 0, 0)
		{
			calculatedNumberOfMessages = 0;
		}
		
		/// <summary>
		/// Only this constructor sets the count; the default and reading constructors leave it at
		/// 0.
		/// </summary>
		public PrepareRS485UnitSSDDownloadRequest(byte theDisplayUnit, byte theControlUnit, ushort theCalculatedNumberOfMessages)
			: base(3300, theDisplayUnit, theControlUnit)
		{
			calculatedNumberOfMessages = theCalculatedNumberOfMessages;
		}
		
		public PrepareRS485UnitSSDDownloadRequest(ByteArrayReader D) : base(D)			
		{
		}
		
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
		}

		public override string EventDescription {
			get{
			    // The pattern receives the display unit first, then the control unit.
			    return string.Format(Texts.Latest.Texts.PrepareDUSSDDownloadEventPattern, DisplayUnit, ControlUnit);
			}						
		}
	}
}
