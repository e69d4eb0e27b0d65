namespace Solrovia.Emcs.Translation.Zendenex.Streaming
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// Represents a message from the RTU forcing the acknowledgement of a data block.
    /// </summary>
    [Serializable]
    public sealed class StreamingForceDataAcknowledgeResponse : StreamControlFromRtuBase
    {
        /// <summary>
        /// This message goes from the RTU to the server but carries the same body as a positive
        /// acknowledgement: process id, control code, then the block number high byte first.
        /// </summary>
        private static readonly string[] tags = new string[]
        {
            "processId",
            "code",
            "blockNumberHi", 
            "blockNumberLo", 
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingForceDataAcknowledgeResponse"/> 
        /// class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        private StreamingForceDataAcknowledgeResponse(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingForceDataAcknowledgeResponse"/> class.
        /// </summary>
        /// <param name="processId">The process identifier.</param>
        /// <param name="blockNumber">The block number.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        public StreamingForceDataAcknowledgeResponse(byte processId, ushort blockNumber)
            : base(processId, StreamingControlCode.ForceDataMessageAcknowledge, BytePacker.GetBigEndianBytes(blockNumber))
        {
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingForceDataAcknowledgeResponse"/> class.
        /// </summary>
        /// <param name="data">The message data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        /// <exception cref="FormatException">Error reading data.</exception>
        public StreamingForceDataAcknowledgeResponse(byte[] data)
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
            // The offset is 2 because the control code comes first. For example, bytes 0x01, 0x00
            // at offsets 2 and 3 give block 256.
            get { return BytePacker.ToUInt16FromBigEndian(this.GetBytes(), 2); }
        }
    }
}
