using System;
using System.Diagnostics;
using System.Text;
using BRARINIA.ZENRELIA.Common.Tools;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;

namespace BRARINIA.ZENRELIA.Messages.V3_0
{

    /// <summary>
    /// A Message that is the actual download of ssd data. The message is transmitted
    /// in the order dictated by the source table made in SofTris.
    /// 
    /// This message is acknowledged using the normal confirmation message
    /// </summary>
    public class RS485UnitSSDDataMessage : DisplayUnitMessageV2
    {
        private byte dataLength;
        /// <summary>
        /// Length of the data in the messages
        /// </summary>
        public byte DataLength => dataLength;
        /// <summary>
        /// The data to download as a byte array
        /// </summary>
        public byte[] Data;
        /// <summary>
        /// Returns the values in the data array as a string
        /// </summary>
        public string DataString => GetDataString();
        private ushort blockId;
        /// <summary>
        /// Gets the Block Id
        /// </summary>
        public ushort BlockId => blockId;

        /// <summary>
        /// Default constructor 
        /// </summary>
        public RS485UnitSSDDataMessage()
            : base(3302)
        {
            Data = new byte[0];
            dataLength = 0;
            blockId = 0;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="theDisplayUnit"></param>
        /// <param name="theControlUnit"></param>
        /// <param name="theChannel"></param>
        /// <param name="theDataLength"></param>
        /// <param name="theData"></param>
        /// <param name="ix"></param>
        /// <param name="theBlockId"></param>
        public RS485UnitSSDDataMessage(byte theDisplayUnit, byte theControlUnit, byte theChannel, byte theDataLength, byte[] theData, uint ix, ushort theBlockId)
            : base(3302, theDisplayUnit, theControlUnit, theChannel)
        {
            // Copies theDataLength bytes from offset ix; the source must hold at least ix +
            // theDataLength bytes, otherwise the indexer throws.
            Data = new byte[theDataLength];
            for (int i = 0; i < theDataLength; i++)
                Data[i] = theData[ix + i];

            dataLength = theDataLength;
            blockId = theBlockId;
        }

        /// <summary>
        /// Constructor used when transmitting other messages over the USB driver
        /// </summary>
        /// <param name="theData"></param>
        public RS485UnitSSDDataMessage(ByteArrayReader theData)
            : base(theData)
        {
            // Read order: block id word, length byte, then that many data bytes. A failure is
            // traced and swallowed, so a short input leaves the fields partly set.
            try
            {
                blockId = theData.NextWord();
                dataLength = theData.NextByte();
                Data = new byte[dataLength];

                for (int i = 0; i < dataLength; i++)
                {
                    Data[i] = theData.NextByte();
                }
            }
            catch(Exception e)
            {
                Trace.WriteLine(e.Message); 
                Trace.WriteLine(e.StackTrace);
            }
        }

        /// <summary>
        /// Method for transmitting a message, that calls the base class
        /// to write the necessary data in to the class.
        /// </summary>
        /// <param name="B">place to store the message</param>
        protected override void Put(ExpandableByteArrayWriter B)
        {
            base.Put(B);

            B.NextWord = BlockId;
            // The length byte is always written as 16 whatever dataLength is, and the data is
            // padded to 16 below, so a block is a fixed 16 bytes.
            B.NextByte = 16;

            var dataPosition = 0;
            while (dataPosition < this.dataLength)
            {
                B.NextByte = Data[dataPosition++];
            }
                    
            // Pads with zeros up to 16 bytes, e.g. 10 data bytes followed by 6 zeros. With more
            // than 16 bytes, all of them are written and no padding is added.
            while (dataPosition++ < 16)
            {
                B.NextByte = 0;
            }
        }

        /// <summary>
        /// Converts the data byte array into a string for logging
        /// </summary>
        /// <returns></returns>
        private string GetDataString()
        {
            StringBuilder sb = new StringBuilder();

            // Hex pairs separated by single spaces with none trailing, e.g. bytes 0x0A and 0xFF
            // give "0A FF"; zero length gives an empty string.
            for (int i = 0; i < dataLength;i++ )
            {
                sb.Append(String.Format("{0:X2}",Data[i]));
                if(i < dataLength-1)
                {
                    sb.Append(' ');
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Method that generates the a log string for this message.
        /// </summary>
        /// <returns></returns>
        public override string EventDescription => string.Format(Resources.EventPatternDUSSDMessage, DisplayUnit, ControlUnit, BlockId, DataLength, GetDataString());

        public override EventLogRecord GetEventLogRecord()
        {
            // Returns null in place of a record for this message; callers must allow for that.
            return null;
        }

        public override bool IsLoggedByFireAlarm => false;
    }

}
