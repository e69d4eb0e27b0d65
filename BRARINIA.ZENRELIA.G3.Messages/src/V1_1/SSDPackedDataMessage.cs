/*
 * Carries a repeated-data SSD block under message id 1223: one data byte and a 16-bit count of
 * repeated blocks. These are appended after the block id as byte then word, and read back in the
 * same order. The description and text line show memory, block, count and data byte.
 */
using System;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class SSDPackedDataMessage : SSDBlockMessage
    {
        public byte Data;
        public UInt16 NumberOfRepeatedBlocks;

        public SSDPackedDataMessage()
            : base(1223, 0, Types.eMemoryType.MaxMemoryType, 0)
        {
            Data = 0;
            NumberOfRepeatedBlocks = 0;
        }

        public SSDPackedDataMessage(byte theControlUnit, Types.eMemoryType theSSDMemory,
            UInt16 theNumberOfRepeatedBlocks, byte theData, UInt16 theBlockId)
            : base(1223, theControlUnit, theSSDMemory, theBlockId)
        {
            Data = theData;
            NumberOfRepeatedBlocks = theNumberOfRepeatedBlocks;
        }

        public SSDPackedDataMessage(Common.Tools.ByteArrayReader theData)
            : base(theData)
        {
            // Data byte first, then the count word, matching Put.
            Data = theData.NextByte();
            NumberOfRepeatedBlocks = theData.NextWord();
        }

        protected override void Put(Common.Tools.ExpandableByteArrayWriter B)
        {
            base.Put(B);
            B.NextByte = Data;
            B.NextWord = NumberOfRepeatedBlocks;
        }

        public override string EventDescription
        {
            get
            {
                // Joins resource strings with memory, block, count and data; the data byte prints
                // as decimal here, e.g. 255, while the text line uses hex.
                return ResManager.Win128String_SSDPACKEDDATAMEMORY + this.SSDMemory.ToString() +
                      ResManager.Win128String_BLOCK + this.BlockId.ToString() +
                      ResManager.Win128String_NUMBEROFBLOCKS + this.NumberOfRepeatedBlocks.ToString() +
                      ResManager.Win128String_DATA3 + this.Data.ToString();
            }
        }

        protected override string BuildString()
        {
            string m = base.BuildString();

            // Data at column 46 as two hex digits, count at column 49 as five digits and a space;
            // e.g. data 0xFF and count 12 give "FF" and "00012 ".
            ZENRELIA.Messages.BuildStringHelper.Overwrite(ref m, 46, "{0:X2}", this.Data);
            ZENRELIA.Messages.BuildStringHelper.Overwrite(ref m, 49, "{0:00000} ", this.NumberOfRepeatedBlocks);
            ZENRELIA.Messages.BuildStringHelper.SetEvent(ref m, "SSD PACKED DATA");

            return m;
        }
    }
}
