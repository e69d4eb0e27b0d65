namespace Solrovia.Emcs.Translation.Zendenex.Streaming
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// Represents a request from the RTU to the server (master) to 
    /// negotiate file transfer parameters.
    /// </summary>
    [Serializable]
    public sealed class StreamingAcknowledgeRequest : StreamControlFromRtuBase
    {
        /// <summary>
        /// Layout: process id, control code, block size at 2, window size at 3, block number at 4
        /// and 5, and stream pointer at 6 and 7. Both 16-bit fields are stored high byte first.
        /// </summary>
        private static readonly string[] tags = new string[]
        {
            "processId",
            "code",
            "blockSize",
            "windowSize",
            "blockNumberHi", 
            "blockNumberLo", 
            "streamPointerHi", 
            "streamPointerLo", 
        };

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingAcknowledgeRequest"/> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        private StreamingAcknowledgeRequest(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingAcknowledgeRequest"/> class.
        /// </summary>
        /// <param name="processId">The process identifier.</param>
        /// <param name="blockSize">Size of the block.</param>
        /// <param name="windowSize">Size of the window.</param>
        /// <param name="blockNumber">The block number.</param>
        /// <param name="streamOffset">The stream offset.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        public StreamingAcknowledgeRequest(byte processId, byte blockSize, byte windowSize, ushort blockNumber, ushort streamOffset)
            : base(processId, StreamingControlCode.RequestAcknowledge, BytePacker.ByteConcatenate(new byte[] { blockSize, windowSize }, BytePacker.GetBigEndianBytes(blockNumber), BytePacker.GetBigEndianBytes(streamOffset)))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingAcknowledgeRequest" /> class.
        /// </summary>
        /// <param name="processId">The process identifier.</param>
        /// <param name="data">The data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        public StreamingAcknowledgeRequest(byte processId, byte[] data)
            : base(processId, StreamingControlCode.RequestAcknowledge, BytePacker.ByteConcatenate(new byte[] { 0x00 }, data))
        {            
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingAcknowledgeRequest"/> class.
        /// </summary>
        /// <param name="data">The message data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        /// <exception cref="FormatException">Error reading data.</exception>
        public StreamingAcknowledgeRequest(byte[] data)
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
        /// Gets the size of the block.
        /// </summary>
        /// <value>The size of the block.</value>
        public byte BlockSize
        {
            // The block size is one raw byte. Zero has its own meaning here, which ContainsData
            // reports.
            get { return this.GetMessageByte(2); }
        }

        /// <summary>
        /// Gets the size of the window.
        /// </summary>
        /// <value>The size of the window.</value>
        public byte WindowSize
        {
            // The window size is read as the whole byte at offset 3, with no masking. This differs
            // from StreamingRequestBase, which packs flags alongside it.
            get { return this.GetMessageByte(3); }
        }

        /// <summary>
        /// Gets the block number.
        /// </summary>
        /// <value>The block number.</value>
        public ushort BlockNumber
        {
            // The block number is read high byte first from offsets 4 and 5. For example, 0x00,
            // 0x0A gives block 10.
            get { return BytePacker.ToUInt16FromBigEndian(this.GetBytes(), 4); }
        }

        /// <summary>
        /// Gets the stream pointer.
        /// </summary>
        /// <value>The stream pointer.</value>
        public ushort StreamPointer
        {
            // Offsets 6 and 7 hold the stream pointer, high byte first, written from the
            // streamOffset argument.
            get { return BytePacker.ToUInt16FromBigEndian(this.GetBytes(), 6); }
        }

        /// <summary>
        /// Gets a value indicating whether this message contains data.
        /// </summary>
        /// <value><c>true</c> if [contains data]; otherwise, <c>false</c>.</value>
        public bool ContainsData
        {
            // A block size of zero marks a message as carrying data. The constructor that takes a
            // process id and a byte array writes that zero itself, so its payload starts at offset
            // 3, where WindowSize is otherwise read.
            get { return this.BlockSize == 0; }
        }
    }
}
