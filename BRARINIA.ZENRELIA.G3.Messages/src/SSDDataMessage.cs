/*
 * SSD data block for a memory type, built on SSDBlockMessage, which supplies the block id. It adds
 * a length byte and that many data bytes, which Put writes and the reading constructor reads back
 * in the same order. Put writes exactly DataLength bytes with no padding.
 */
using System;
using System.Diagnostics;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.G3.Messages.V1_1;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class SSDDataMessage : SSDBlockMessage
	{
		public byte DataLength;
		public byte[] Data;
		
		public SSDDataMessage() : base(1215, 0, eMemoryType.None, 0)
		{
			Data = new byte[0];
			DataLength = 0;
		}
		
		public SSDDataMessage(byte theControlUnit, eMemoryType theSSDMemory, byte theDataLength, byte[] theData, UInt32 ix, UInt16 theBlockId) 
			: base(1215, theControlUnit, theSSDMemory, theBlockId)
		{
			Data = new byte[theDataLength];
			for (int a = 0; a < theDataLength; a++)
				Data[a] = theData[ix + a];
			DataLength = theDataLength; 
		}
		
		/// <summary>
		/// A read failure is only traced, so the message keeps whatever was read before it.
		/// </summary>
		public SSDDataMessage(ByteArrayReader theData) : base(theData)
		{
			try {
				DataLength = theData.NextByte();
				Data = new byte[DataLength];
				for (int a = 0; a < DataLength; a++)
					Data[a] = theData.NextByte();
			} catch(Exception everything) {
				Trace.WriteLine(everything.Message);
				Trace.WriteLine(everything.StackTrace);
			}
		}
		
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextByte = DataLength;
			for (int a = 0; a < DataLength; a++)
				B.NextByte = Data[a];
		}

		public override string EventDescription {
			// The block is padded to five digits, so block 42 shows as 00042.
			get {return string.Format("SSD Data, Mem = {0}, Block = {1:00000}, Length = {2}, Data =  {3}", 
                                      SSDMemory, BlockId, DataLength, Tools.ToHexString(Data)); }
		}
		
		protected override string BuildString() 
		{
			string S = base.BuildString();
			// The built string uses fixed columns: the length as three digits at column 46, then
			// each byte as two hex digits and a space from column 50, so byte 2 lands at column
			// 56.
			BuildStringHelper.Overwrite(ref S, 46, "{0:000}", DataLength);
			for (int a = 0; a < DataLength; a++)
    			BuildStringHelper.Overwrite(ref S, 50+3*a, "{0:X2} ", Data[a]);
			BuildStringHelper.SetEvent(ref S, "SSD DATA");
			return S;			
		}				
	}
}
