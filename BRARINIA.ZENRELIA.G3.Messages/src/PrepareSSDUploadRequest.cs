/*
 * Request preparing an SSD upload of a memory type from a control unit, with identifier 1222. It
 * adds no fields to SSDMessage, and Put only delegates to the base.
 */
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class PrepareSSDUploadRequest : SSDMessage
	{
		public PrepareSSDUploadRequest() : base(1222, 0, eMemoryType.None)
		{
		}
		
		public PrepareSSDUploadRequest(byte theControlUnit, eMemoryType theSSDMemory) 
			: base(1222, theControlUnit, theSSDMemory)
		{
		}
		
		public PrepareSSDUploadRequest(ByteArrayReader D) : base(D)
		{
		}
		
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
		}

		public override string EventDescription {
			// Only the control unit is filled into the pattern.
			get {return string.Format(Texts.Latest.Texts.PrepareSSDUploadEventPattern, ControlUnit);}
		}
	}
}
