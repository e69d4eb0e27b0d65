/*
 * Reply ending an SSD data transfer. It adds to SSDMessage a 16-bit status word that Put appends
 * after the base fields and the reading constructor reads from the same place.
 */
using System;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;
using Texts = BRARINIA.ZENRELIA.ControlUnitTexts;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class EndSSDDataReply : SSDMessage
	{
		private UInt16 status;
        public UInt16 Status
        {
            get { return status; }
        }

        public string StatusString
        {
            get
            {
                // Only 0 maps to the checksum-OK text; any other value, such as 1, gives the
                // checksum-error text.
                if (status == 0)
                    return ResManager.Win128String_CHECKSUMOK;    
                return ResManager.Win128String_CHECKSUMERROR;
            }
        }
		
		public EndSSDDataReply() : base(1225, 0, eMemoryType.None)
		{
			status = 0;
		}
		
		/// <summary>
		/// The status arrives as a byte and is widened to the 16-bit field, so it is written as a
		/// word.
		/// </summary>
		public EndSSDDataReply(byte theControlUnit, byte theStatus, eMemoryType theSSDMemory) 
			: base(1225, theControlUnit, theSSDMemory)
		{
			status = theStatus;
		}
		
		public EndSSDDataReply(ByteArrayReader theData) : base(theData)
		{
			status = theData.NextWord();
		}

		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextWord = status;
		}

		public override string EventDescription {
			get {return string.Format(Texts.Latest.Texts.EndSSDDataEventPattern, ControlUnit);}
		}
	}
}
