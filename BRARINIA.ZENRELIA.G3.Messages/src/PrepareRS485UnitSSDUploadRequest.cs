/*
 * Request preparing an SSD upload from a display unit, with identifier 3306 and no fields beyond
 * the display-unit header.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Common.Tools;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class PrepareRS485UnitSSDUploadRequest : DisplayUnitMessage
	{
		public PrepareRS485UnitSSDUploadRequest() : base(3306, 0, 0)
		{
		}
		
		public PrepareRS485UnitSSDUploadRequest(byte theDisplayUnit, byte theControlUnit)
			: base(3306, theDisplayUnit, theControlUnit)
		{
		}
		
		public PrepareRS485UnitSSDUploadRequest(ByteArrayReader D) : base(D)			
		{
		}
		
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
		}
		
		/// <summary>
		/// ToString is overridden to give the localized description, display unit then control
		/// unit, and EventDescription returns the same text.
		/// </summary>
		public override string ToString()
		{
		    return string.Format(Texts.Latest.Texts.PrepareDUSSDUploadEventPattern, DisplayUnit, ControlUnit);
		}
		
		public override string EventDescription {
			get {return ToString();}						
		}
	}
}
