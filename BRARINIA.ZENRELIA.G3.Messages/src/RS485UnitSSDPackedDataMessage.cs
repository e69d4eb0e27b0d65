/*
 * Packed form of the display-unit SSD data block: after a 16-bit block id it carries a single data
 * byte and a repeat count in place of a data array. Put and the reading constructor handle the
 * block id, data byte and count in the same order. The fields are public, so they can be changed
 * after construction.
 */
using System;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class RS485UnitSSDPackedDataMessage : DisplayUnitMessage
	{
		public UInt16 BlockId;
		public byte Data;
		public UInt16 NumberOfRepeatedBlocks;
		
		public RS485UnitSSDPackedDataMessage() : base(3303, 0, 0)
		{
			Data = 0;
			NumberOfRepeatedBlocks = 0;
			BlockId = 0;
		}
		
		/// <summary>
		/// Arguments come as display unit then control unit, matching the base order.
		/// </summary>
		public RS485UnitSSDPackedDataMessage(byte theDisplayUnit, byte theControlUnit, 
                                             UInt16 theNumberOfRepeatedBlocks, byte theData, UInt16 theBlockId) 
			: base(3303, theDisplayUnit, theControlUnit)
		{
			Data = theData; 
			NumberOfRepeatedBlocks = theNumberOfRepeatedBlocks; 
			BlockId = theBlockId;
		}
		
		public RS485UnitSSDPackedDataMessage(ByteArrayReader theData) : base(theData)
		{
			BlockId = theData.NextWord();
			Data = theData.NextByte();
			NumberOfRepeatedBlocks = theData.NextWord();
		}
		
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextWord = BlockId;
			B.NextByte = Data;
			B.NextWord = NumberOfRepeatedBlocks;
		}

		public override string EventDescription {
			// The pattern receives the display unit, control unit, block id, repeat count and data
			// byte, in that order.
			get {return string.Format(ResManager.EventPatternDUPackedSSDMessage, 
                                             DisplayUnit, ControlUnit, BlockId, NumberOfRepeatedBlocks, Data);}
		}		
		
    	public override EventLogRecord GetEventLogRecord()
        {
            // No EventLog for this message.
            return null;
        }

        public override bool IsLoggedByFireAlarm
        {
            get
            {
                return false;
            }
        }
	}
}
