/*
 * Carries one SSD data block under message id 1215. After the block id, the wire form holds a
 * length byte followed by that many data bytes, read and written in the same order. The text line
 * and description show the length and every byte, so DataLength must not exceed Data.Length for
 * Put, BuildString or EventDescription.
 */
using System;
using System.Diagnostics;
using System.Text;
using BRARINIA.ZENRELIA.DotNetResources;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    public class SSDDataMessage : SSDBlockMessage
    {
        /// <summary>
        /// Count of valid bytes in Data, at most 255 because it is a byte.
        /// </summary>
        public byte DataLength;
        public byte[] Data;

        public SSDDataMessage()
            : base(1215, 0, Types.eMemoryType.MaxMemoryType, 0)
        {
            Data = new byte[0];
            DataLength = 0;
        }

        public SSDDataMessage(byte theControlUnit, Types.eMemoryType theSSDMemory, Byte theDataLength, byte[] theData,
            UInt32 ix, UInt16 theBlockId)
            : base(1215, theControlUnit, theSSDMemory, theBlockId)
        {
            // Copies theDataLength bytes starting at offset ix of the source; e.g. ix 32 and
            // length 16 copy theData[32] through theData[47]. A source shorter than ix plus the
            // length throws.
            Data = new byte[theDataLength];
            for (int n = 0; n < theDataLength; n++)
                Data[n] = theData[(int)ix + n];
            DataLength = theDataLength;
        }

        public SSDDataMessage(Common.Tools.ByteArrayReader theData)
            : base(theData)
        {
            // Read failures are written to trace output and not rethrown. If the length byte
            // fails, Data stays null and DataLength 0. If a later byte fails, Data keeps zeros
            // from that point on while DataLength keeps the read length.
            try
            {
                DataLength = theData.NextByte();
                Data = new byte[DataLength];
                for (int n = 0; n < DataLength; n++)
                    Data[n] = theData.NextByte();
            }
            catch (Exception e)
            {
                Trace.WriteLine(e.Message);
                Trace.WriteLine(e.StackTrace);
            }
        }

        protected override void Put(Common.Tools.ExpandableByteArrayWriter B)
        {
            base.Put(B);
            // The length byte comes first so a reader knows how many data bytes follow.
            B.NextByte = DataLength;
            for (int n = 0; n < DataLength; n++)
                B.NextByte = Data[n];
        }

        public override string EventDescription
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.Append(ResManager.Win128String_SSDDATAMEMORY + this.SSDMemory.ToString() +
                    ResManager.Win128String_BLOCK + this.BlockId.ToString() + ResManager.Win128String_DATA2);
                sb.Append(' ');
                // The length is formatted with the same resource pattern as each data byte that
                // follows, separated by spaces.
                string s = string.Format(ResManager.Win128String_0X21, this.DataLength);
                sb.Append(s);

                for (int i = 0; i < this.DataLength; i++)
                {
                    sb.Append(' ');
                    s = string.Format(ResManager.Win128String_0X21, this.Data[i]);
                    sb.Append(s);
                }
                return sb.ToString();
            }
        }

        protected override string BuildString()
        {
            string m = base.BuildString();

            // Length at column 46 as three digits. Byte i starts at column 50 + 3i as two hex
            // digits and a space, e.g. byte 2 starts at column 56.
            ZENRELIA.Messages.BuildStringHelper.Overwrite(ref m, 46, "{0:000}", this.DataLength);
            for (int i = 0; i < this.DataLength; i++)
                ZENRELIA.Messages.BuildStringHelper.Overwrite(ref m, 50 + 3 * i, "{0:X2} ", this.Data[i]);

            ZENRELIA.Messages.BuildStringHelper.SetEvent(ref m, "SSD DATA");

            return m;
        }
    }
}
