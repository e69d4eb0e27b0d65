/*
 * One data block for a display unit's SSD transfer. After the display-unit header it carries a
 * 16-bit block id, a length byte and the data bytes. GetDataString renders the data as
 * space-separated hex, for example bytes 0x0A and 0xFF give "0A FF", for the description.
 */
using System;
using System.Diagnostics;
using System.Text;
using BRARINIA.ZENRELIA.Common;
using BRARINIA.ZENRELIA.DotNetResources;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.Common.Tools;

namespace BRARINIA.ZENRELIA.G3.Messages
{
	public class RS485UnitSSDDataMessage : DisplayUnitMessage
	{
		private byte dataLength;
		public byte[] Data;
		private UInt16 blockId;
		
		public byte DataLength
		{
			get {return dataLength;}
		}
		
		public string DataString
		{
			get {return GetDataString();}
		}

        public UInt16 BlockId
        {
            get { return blockId; }
        }
		
		public RS485UnitSSDDataMessage() : base(3302, 0, 0)
		{
			Data = new byte[0];
			dataLength = 0;
			blockId = 0;
		}
		
		/// <summary>
		/// Copies theDataLength bytes of theData starting at ix; for example, ix 32 and length 16
		/// take elements 32 to 47, so the source must hold that many bytes.
		/// </summary>
		public RS485UnitSSDDataMessage(byte theDisplayUnit, byte theControlUnit, 
                                       byte theDataLength, byte[] theData, UInt32 ix, UInt16 theBlockId) 
			: base(3302, theDisplayUnit, theControlUnit)
		{
			Data = new byte[theDataLength];
			for (int a = 0; a < theDataLength; a++)
				Data[a] = theData[ix + a];
			dataLength = theDataLength;
			blockId = theBlockId;
		}
		
		/// <summary>
		/// Reads the block id, the length and the data in that order. Any exception is only traced,
		/// leaving the fields read so far, and Data stays null if the failure comes before its
		/// allocation.
		/// </summary>
		public RS485UnitSSDDataMessage(ByteArrayReader theData) : base(theData)
		{
			try {
			  blockId = theData.NextWord();
			  dataLength = theData.NextByte();
			  Data = new byte[dataLength];

			  for (int a = 0; a < dataLength; a++)
				Data[a] = theData.NextByte();
			} catch(Exception everything) {
				Trace.WriteLine(everything.Message);
				Trace.WriteLine(everything.StackTrace);
			}
		}
		
		protected override void Put(ExpandableByteArrayWriter B)
		{
			base.Put(B);
			B.NextWord = BlockId;
			// The length byte is always written as 16, and short data is padded with zeros, so a
			// 10-byte block is followed by 6 zero bytes.
			const int expectedLength = 16;
			B.NextByte = expectedLength;
			int a = 0;
			while (a < dataLength)
				B.NextByte = Data[a++];
			while(a++ < expectedLength)
				B.NextByte = 0;
		}
		
		private string GetDataString()
		{
			StringBuilder S = new StringBuilder();
			for (int a = 0; a < dataLength; a++)
			{   
				S.Append(string.Format("{0:X2}", Data[a]));
				if (a < dataLength - 1)
				  S.Append(' ');
			}
			return S.ToString();
		}

		public override string EventDescription {
			get {return string.Format(ResManager.EventPatternDUSSDMessage, DisplayUnit, ControlUnit, BlockId, DataLength, GetDataString());}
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
