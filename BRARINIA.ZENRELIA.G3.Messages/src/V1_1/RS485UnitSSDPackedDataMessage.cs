using BRARINIA.ZENRELIA.DotNetResources;
using System;

namespace BRARINIA.ZENRELIA.G3.Messages.V1_1
{
    /// <summary>
    /// Message 3303, comment = RS485 unit ssd packed data message, message direction = pc to cu.
    /// </summary>
    public class RS485UnitSSDPackedDataMessage : BRARINIA.ZENRELIA.G3.Messages.V1_1.DisplayUnitMessage
    {
        public ushort BlockId;

        public byte Data;

        public ushort NumberOfRepeatedBlocks;

        /// <summary>
        /// Message Constructor for message RS485UnitSSDPackedDataMessage
        /// </summary>
        public RS485UnitSSDPackedDataMessage() : base((ushort) 3303, System.Convert.ToByte( 0), System.Convert.ToByte( 0))
        {
		    this.Data = System.Convert.ToByte( 0);
		    this.NumberOfRepeatedBlocks = System.Convert.ToUInt16( 0);
		    this.BlockId = System.Convert.ToUInt16( 0);
        }

        /// <summary>
        /// Message Constructor for message RS485UnitSSDPackedDataMessage.
        /// With this constructor all message fields can be set during construction.
        /// </summary>
        /// <param name="theDisplayUnit">Display Unit Number (1..127)</param>
        /// <param name="theControlUnit">Control Unit Number (1..50) [Enum]</param>
        /// <param name="theNumberOfRepeatedBlocks">Option value</param>
        /// <param name="theData">Option value</param>
        /// <param name="theBlockId">Option value</param>
        public RS485UnitSSDPackedDataMessage(byte theDisplayUnit, byte theControlUnit, ushort theNumberOfRepeatedBlocks, byte theData, ushort theBlockId) : base((ushort) 3303, theDisplayUnit, theControlUnit)
        {
		    this.Data = theData;
		    this.NumberOfRepeatedBlocks = theNumberOfRepeatedBlocks;
		    this.BlockId = theBlockId;
        }

        /// <summary>
        /// Message Constructor for message RS485UnitSSDPackedDataMessage
        /// </summary>
        /// <param name="theData">ByteArrayReader byte array data after the message number bytes are read.</param>
        public RS485UnitSSDPackedDataMessage(BRARINIA.ZENRELIA.Common.Tools.ByteArrayReader theData) : base(theData)
        {
		    // The field order is block id, data byte, repeat count, the same order the writer
		    // uses.
		    this.BlockId = theData.NextWord();
		    this.Data = theData.NextByte();
		    this.NumberOfRepeatedBlocks = theData.NextWord();
        }

        /// <summary>
        /// Put data in byte array.
        /// </summary>
        /// <param name="B">ExpandableByteArrayWriter byte array that the data will be written to.</param>
        protected override void Put(BRARINIA.ZENRELIA.Common.Tools.ExpandableByteArrayWriter B)
        {
            base.Put(B);
            // The write order must match the reading constructor so both ends decode the same
            // fields.
            B.NextWord = this.BlockId;	
            B.NextByte = this.Data;
            B.NextWord = this.NumberOfRepeatedBlocks;
        }
        public override string EventDescription 
        {
             get
            { 
                // The pattern receives display unit, control unit, block id, repeat count and the
                // data byte in that order.
                return string.Format(BRARINIA.ZENRELIA.DotNetResources.ResManager.EventPatternDUPackedSSDMessage, this.DisplayUnit, this.ControlUnit, this.BlockId, this.NumberOfRepeatedBlocks, this.Data);
			}
        }
    }
}
