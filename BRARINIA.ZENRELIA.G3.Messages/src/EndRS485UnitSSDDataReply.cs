/*
 * Reply ending a display unit's SSD data transfer, carrying one 16-bit status word after the
 * display-unit header. Put writes the word and the reading constructor reads it back from the same
 * position.
 */
using System;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.Common.Tools;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class EndRS485UnitSSDDataReply : DisplayUnitMessage
	{
		private UInt16 _Status;
        public UInt16 Status
        {
            get { return _Status; }
        }

		public EndRS485UnitSSDDataReply(byte cu, byte du, bool fChecksumOK) : base(3305, du, cu)
		{
			// Status 0 means the checksum matched, and 1 means it did not.
			_Status = (ushort)(fChecksumOK ? 0 : 1);
		}
		
		public EndRS485UnitSSDDataReply(ByteArrayReader theData) : base(theData)
		{
			_Status = theData.NextWord();
		}
		
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextWord = _Status;
		}

		public override string EventDescription {
			get 
			{
				return string.Format(Texts.Latest.Texts.EndDUSSDDataEventPattern,
                                     DisplayUnit, ControlUnit);
			}						
		}						
	}
}
