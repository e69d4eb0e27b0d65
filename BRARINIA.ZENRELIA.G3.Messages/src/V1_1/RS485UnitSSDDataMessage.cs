using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Message 3302, comment = RS485 unit ssd data, message direction = pc to cu.
    /// </summary>
    public class RS485UnitSSDDataMessage : BRARINIA.ZENRELIA.G3.Messages.V1_1.DisplayUnitMessage
    {
        /// <summary>
        /// invisible property for property DataLength
        /// </summary>
        private byte dataLength;

		public byte[] Data;

        /// <summary>
        /// invisible property for property BlockId
        /// </summary>
        private ushort blockId;

        /// <summary>
        /// Property DataLength.
        /// </summary>
        public byte DataLength 
        {
            get { return this.dataLength; } 
        }

        /// <summary>
        /// Property DataString.
        /// </summary>
        public string DataString 
        {
            get { return this.GetDataString(); } 
        }

        /// <summary>
        /// Property BlockId.
        /// </summary>
        public ushort BlockId 
        {
            get { return this.blockId; } 
        }

        /// <summary>
        /// Message Constructor for message RS485UnitSSDDataMessage
        /// </summary>
        public RS485UnitSSDDataMessage() : base((ushort) 3302, System.Convert.ToByte( 0), System.Convert.ToByte( 0))
        {
			this.Data = new byte[0];
		    this.dataLength = System.Convert.ToByte( 0);
		    this.blockId = System.Convert.ToUInt16( 0);
        }

        /// <summary>
        /// Message Constructor for message RS485UnitSSDDataMessage.
        /// With this constructor all message fields can be set during construction.
        /// </summary>
        /// <param name="theDisplayUnit">Display Unit Number (1..127)</param>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        /// <param name="theDataLength">Option value</param>
        /// <param name="theData">Option value</param>
        public RS485UnitSSDDataMessage(byte theDisplayUnit, byte theControlUnit, byte theDataLength, byte[] theData, uint ix, ushort theBlockId) : base((ushort) 3302, theDisplayUnit, theControlUnit)
        {
			// The array holds exactly the requested length, copied from the source starting at
			// offset ix.
			this.Data = new byte[theDataLength];
			for (int i=0; i<theDataLength; ++i) 
            {
				// The source must hold at least ix plus the data length bytes, or indexing throws.
				this.Data[i] = theData[ix+i];
			}
		    this.dataLength = theDataLength;
		    this.blockId = theBlockId;
        }

        /// <summary>
        /// Message Constructor for message RS485UnitSSDDataMessage
        /// </summary>
        /// <param name="theData">ByteArrayReader byte array data after the message number bytes are read.</param>
        public RS485UnitSSDDataMessage(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader theData) : base(theData)
        {
			try 
            {
				// The reading order is block id, length, then the bytes, matching the write order.
				this.blockId = theData.NextWord();
				this.dataLength = theData.NextByte();
				this.Data = new byte[this.dataLength];
				for (int i=0; i<this.dataLength; i++) 
                {
					this.Data[i] = theData.NextByte();
				}
            }
            catch (Exception exc) 
            {
                // A short or bad buffer is only traced; fields read before the failure keep their
                // values and the rest stay at defaults.
                System.Diagnostics.Trace.WriteLine(exc.Message);
                System.Diagnostics.Trace.WriteLine(exc.StackTrace);
			}
		}

        /// <summary>
        /// Put data in byte array.
        /// </summary>
        /// <param name="B">ExpandableByteArrayWriter byte array that the data will be written to.</param>
        protected override void Put(BRARINIA.ZENRELIA.Common.Tools.ExpandableByteArrayWriter B)
        {
            base.Put(B);
            // The length byte is always written as 16, whatever the data length is.
            B.NextWord = this.BlockId;			
            B.NextByte = (byte) 16;
			int i = 0;
			while (i < this.dataLength)
				B.NextByte = Data[i++];
			// Bytes after the data are padded with zeros up to 16; for a length of 10, six zero
			// bytes follow.
			while (i++ < 16)
				B.NextByte = (byte) 0;
        }

        private string GetDataString() 
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            for (int i = 0; i < this.dataLength; ++i) 
            {
                // Each byte becomes two uppercase hex digits separated by single spaces, so bytes
                // 1 and 171 give "01 AB".
                sb.Append(string.Format("{0:X2}", this.Data[i]));
                if (i < this.dataLength-1)
                    sb.Append(' ');
            }
            return sb.ToString();
        }
        public override string EventDescription 
        {
             get
            {
                // The data length passed here is the stored value, not the fixed 16 written on the
                // wire.
                return string.Format(BRARINIA.ZENRELIA.DotNetResources.ResManager.EventPatternDUSSDMessage, this.DisplayUnit, this.ControlUnit, this.BlockId, this.DataLength, this.GetDataString());
			}
        }
    }
}
