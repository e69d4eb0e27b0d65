/*
 * Carries one variable-length block of SSD memory data after the block header that the base class
 * handles. Because the length is a byte, a block holds at most 255 bytes. Put writes the length
 * byte and then exactly that many data bytes, and the byte-array constructor reads them back in
 * the same order.
 */
using System;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Messages.V3_0
{
    /// <summary>
    /// SSD data block of variable length.
    /// </summary>
    public class LargeSSDDataMessage : SSDBlockMessage
    {

        public byte DataLength;
        public byte[] Data;
        
        //! Creation of message.
        public LargeSSDDataMessage() : base(MessageType.LargeSSDDataMessage,0, eMemoryType.MEM_NONE, 0) 
        {
            // An empty array rather than null, so Put and EventDescription work on a default
            // message.
            this.Data = new byte[0];
            this.DataLength = 0;
        }

        public LargeSSDDataMessage(byte theControlUnit, eMemoryType theSSDMemory, byte theDataLength, byte[] theData, uint ix, ushort theBlockId) :
			base(MessageType.LargeSSDDataMessage,  theControlUnit, theSSDMemory, theBlockId)
        {
            this.Data = new byte[theDataLength];
            // Copies a slice of the caller's buffer starting at ix; with ix 10 and length 4 it
            // takes theData[10] to theData[13].
            for (int i = 0; i < theDataLength; i++) { this.Data[i] = theData[ix + i]; }
            DataLength = theDataLength;
        }
        public LargeSSDDataMessage(ByteArrayReader theData) :
            base(theData)
        {
            // A reader failure is only traced, and the message keeps whatever was parsed. A
            // failure mid-loop leaves Data at its full length, with zero bytes after the last one
            // read.
            try
            {
                DataLength = (byte)theData.NextByte();
                Data = new byte[DataLength];
                for (int i = 0; i < DataLength; i++)
                {
                    Data[i] = (byte)theData.NextByte();
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine(e.Message);
                System.Diagnostics.Trace.WriteLine(e.StackTrace);
            }
        }

        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

			B.NextByte = DataLength;
            for (int i = 0; i < DataLength; i++)
            {
                B.NextByte = Data[i];
            }
        }

        public override string EventDescription
        {
            get 
            {
                return string.Format("Large SSD Data, Mem = {0}, Block = {1:00000}, Length = {2}, Data =  {3}", 
                    this.SSDMemory, this.BlockId, this.DataLength, 
                    ByteArrayReader.ToHexString(Data));
            }
        }
    }
}
