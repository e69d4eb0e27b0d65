/*
 * Packed SSD data for a memory type. On top of SSDBlockMessage's block id it carries one data byte
 * and a 16-bit repeat count, which Put writes and the reading constructor reads in the order byte,
 * then word.
 */
using System;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class SSDPackedDataMessage : SSDBlockMessage
	{
		public byte Data;
		public UInt16 NumberOfRepeatedBlocks;
		
		public SSDPackedDataMessage() : base(1223, 0, eMemoryType.None, 0)
		{
			Data = 0;
			NumberOfRepeatedBlocks = 0;
		}
		
		public SSDPackedDataMessage(byte theControlUnit, eMemoryType theSSDMemory, UInt16 theNumberOfRepeatedBlocks, byte theData, UInt16 theBlockId) 
			: base(1223, theControlUnit, theSSDMemory, theBlockId)
		{
			Data = theData; 
			NumberOfRepeatedBlocks = theNumberOfRepeatedBlocks; 
		}
		
		public SSDPackedDataMessage(ByteArrayReader theData) : base(theData)
		{
			Data = theData.NextByte();
			NumberOfRepeatedBlocks = theData.NextWord();
		}
		
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = Data;
			B.NextWord = NumberOfRepeatedBlocks;
		}

		public override string EventDescription {
			get 
			{
				// This description leaves out the repeat count and shows only the memory, the
				// five-digit block and the data byte in hex.
				return string.Format("Packed SSD Data, Mem = {0}, Block = {1:00000}, Data = {2:X2}", 									
									 SSDMemory, BlockId, Data);
			}
		}
		
		protected override string BuildString() 
		{
			string S = base.BuildString();

			// The data byte goes to column 46 as two hex digits and the count to column 49 as five
			// digits, so a count of 7 reads 00007.
			BuildStringHelper.Overwrite(ref S, 46, "{0:X2}", Data);
			BuildStringHelper.Overwrite(ref S, 49, "{0:00000} ", NumberOfRepeatedBlocks);					
			BuildStringHelper.SetEvent(ref S, "SSD PACKED DATA");

			return S;
	   }
	}
}
