namespace Solrovia.Emcs.Translation.Zendenex.Streaming
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// Represents a positive acknowledgement that a block was successfully received.
    /// </summary>
    [Serializable]
    public sealed class StreamingDataMessageAcknowledge : StreamControlToRtuBase
    {
        /// <summary>
        /// Layout: process id, control code, then the acknowledged block number in two bytes, high
        /// byte first. A block number written as 0x00, 0x07 acknowledges block 7.
        /// </summary>
        private static readonly string[] tags = new string[]
        {
            "processId", 
            "code", 
            "blockNumberHi", 
            "blockNumberLo", 
        }; 
        
        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingDataMessageAcknowledge"/> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        private StreamingDataMessageAcknowledge(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingDataMessageAcknowledge"/> class.
        /// </summary>
        /// <param name="processId">The process identifier.</param>
        /// <param name="blockNumber">The block number.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        public StreamingDataMessageAcknowledge(byte processId, ushort blockNumber)
            : base(processId, StreamingControlCode.DataMessageAcknowledge, BytePacker.GetBigEndianBytes(blockNumber))
        {
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingDataMessageAcknowledge"/> class.
        /// </summary>
        /// <param name="data">The message data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        /// <exception cref="FormatException">Error reading data.</exception>
        public StreamingDataMessageAcknowledge(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Gets the human-friendly representations of each message byte (index-specific).
        /// </summary>
        /// <value>The field names.</value>
        protected override ReadOnlyCollection<string> FieldTags
        {
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        /// Gets the block number.
        /// </summary>
        /// <value>The block number.</value>
        public ushort BlockNumber
        {
            // The offset is 2 and not 1 because the control code byte comes before the block
            // number. StreamingDataBase reads the same field at offset 1.
            get { return BytePacker.ToUInt16FromBigEndian(this.GetBytes(), 2); }
        }
    }
}
