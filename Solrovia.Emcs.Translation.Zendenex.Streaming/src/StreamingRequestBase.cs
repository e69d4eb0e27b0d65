namespace Solrovia.Emcs.Translation.Zendenex.Streaming
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Encoding;

    /// <summary>
    /// Represents a message regarding a request to be sent to a third party (it is
    /// designed such that the entire payload is a string byte array.
    /// </summary>
    [Serializable]
    public abstract class StreamingRequestBase : StreamingMessageBase
    {
        /// <summary>
        /// Layout: byte 0 is the process id, byte 1 is the maximum block size, and byte 2 holds the
        /// window size and both flags. Block number, stream pointer and timeout follow at 3–4, 5–6
        /// and 7–8, each high byte first, and the payload starts at byte 9.
        /// </summary>
        private static readonly string[] tags = new string[]
        {
            "processId",
            "blockSize",
            "windowSize",
            "blockNumberHi", 
            "blockNumberLo", 
            "streamPointerHi", 
            "streamPointerLo",
            "timeoutHi", 
            "timeoutLo", 
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingRequestBase"/> class.
        /// </summary>
        /// <param name="info">The SerializationInfo.</param>
        /// <param name="context">The StreamingContext.</param>
        protected StreamingRequestBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingRequestBase"/> class.
        /// </summary>
        /// <param name="data">The message data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        /// <exception cref="FormatException">Error reading data.</exception>
        protected StreamingRequestBase(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingRequestBase" /> class.
        /// </summary>
        /// <param name="sessionData">The session data.</param>
        /// <param name="data">The data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        protected StreamingRequestBase(StreamSessionData sessionData, byte[] data)
            : this(
            sessionData.ProcessId, 
            sessionData.MaximumBlockSize, 
            sessionData.MaximumWindowSize,
            sessionData.IsNewProcess, 
            sessionData.IsReceiver, 
            sessionData.BlockNumber, 
            sessionData.StreamPointer, 
            sessionData.Timeout, 
            data)
        {            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingRequestBase" /> class.
        /// </summary>
        /// <param name="processId">The process identifier.</param>
        /// <param name="maximumBlockSize">The maximum size of the block.</param>
        /// <param name="maximumWindowSize">The maximum size of the window.</param>
        /// <param name="isNewProcess">if set to <c>true</c> indicates a new process is starting.</param>
        /// <param name="isReceiver">if set to <c>true</c> indicates the receiver is enabled.</param>
        /// <param name="blockNumber">The block number.</param>
        /// <param name="streamOffset">The stream offset.</param>
        /// <param name="timeout">The timeout.</param>
        /// <param name="data">The data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        protected StreamingRequestBase(
            byte processId,
            byte maximumBlockSize,
            byte maximumWindowSize,
            bool isNewProcess,
            bool isReceiver,
            ushort blockNumber,
            ushort streamOffset,
            ushort timeout,
            byte[] data)
            : base(processId, BytePacker.ByteConcatenate(
            new byte[]
            {
                maximumBlockSize,
                BytePacker.ChangeBit(isReceiver, (Bitmasks)(int)WindowSizeBitMask.IsReceiver, BytePacker.ChangeBit(isNewProcess, (Bitmasks)(int)WindowSizeBitMask.IsNewProcess, BytePacker.SetMaskedData(0, maximumWindowSize, (byte)(int)WindowSizeBitMask.WindowSizeMask))),
            }, 
            BytePacker.GetBigEndianBytes(blockNumber), 
            BytePacker.GetBigEndianBytes(streamOffset),
            BytePacker.GetBigEndianBytes(timeout),
            data))
        {
        }

        /// <summary>
        /// Gets the human-friendly representations of each message byte (index-specific).
        /// </summary>
        /// <value>The field names.</value>
        protected override ReadOnlyCollection<string> FieldTags
        {
            // The tags stop at the timeout. The string payload from offset 9 onward has no tag of
            // its own.
            get { return new ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        /// Gets the maximum size of the block.
        /// </summary>
        /// <value>The maximum size of the block.</value>
        public byte MaximumBlockSize
        {
            // The maximum block size is the whole raw byte at offset 1, so its range is 0 to 255.
            get { return this.GetMessageByte(1); }
        }

        /// <summary>
        /// Gets the maximum size of the window.
        /// </summary>
        /// <value>The maximum size of the window.</value>
        public byte MaximumWindowSize
        {
            // Byte 2 holds the window size together with the new-process and receiver flags. This
            // property returns that byte filtered through WindowSizeMask, the same mask the
            // constructor used to pack it.
            get { return BytePacker.GetMaskedData(this.GetMessageByte(2), (byte)(int)WindowSizeBitMask.WindowSizeMask); }
        }

        /// <summary>
        /// Gets a value indicating whether this is a new process.
        /// </summary>
        /// <value><c>true</c> if this instance is new process; otherwise, <c>false</c>.</value>
        public bool IsNewProcess
        {
            // This flag is read from the same byte 2 as the window size, using the bit the
            // constructor set from isNewProcess.
            get { return BytePacker.IsBitSet(this.GetMessageByte(2), (Bitmasks)(int)WindowSizeBitMask.IsNewProcess); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is the receiver.
        /// </summary>
        /// <value><c>true</c> if this instance is the receiver; otherwise, <c>false</c>.</value>
        public bool IsReceiver
        {
            // This flag is read from byte 2 using the bit the constructor set from isReceiver.
            get { return BytePacker.IsBitSet(this.GetMessageByte(2), (Bitmasks)(int)WindowSizeBitMask.IsReceiver); }
        }

        /// <summary>
        /// Gets the block number.
        /// </summary>
        /// <value>The block number.</value>
        public ushort BlockNumber
        {
            // The block number is read high byte first from offsets 3 and 4. For example, 0x01,
            // 0x2C gives 300.
            get { return BytePacker.ToUInt16FromBigEndian(this.GetBytes(), 3); }
        }

        /// <summary>
        /// Gets the stream pointer.
        /// </summary>
        /// <value>The stream pointer.</value>
        public ushort StreamPointer
        {
            // The stream pointer is read from offsets 5 and 6, high byte first, written from the
            // streamOffset argument.
            get { return BytePacker.ToUInt16FromBigEndian(this.GetBytes(), 5); }
        }

        /// <summary>
        /// Gets the timeout.
        /// </summary>
        /// <value>The timeout.</value>
        public ushort Timeout
        {
            // The timeout is read from offsets 7 and 8, high byte first. It is the last fixed
            // field, and everything after it is payload.
            get { return BytePacker.ToUInt16FromBigEndian(this.GetBytes(), 7); }
        }

        /// <summary>
        /// Bit masks for the Window Size / Maximum Window Size.
        /// </summary>
        private enum WindowSizeBitMask : int
        {
            /// <summary>
            /// The actual size of the window.
            /// </summary>
            WindowSizeMask = 0x3f, // 6 bits

            /// <summary>
            /// Signifies the start of a new process.
            /// </summary>
            IsNewProcess = 0x40, // 1 bit

            /// <summary>
            /// Signifies that the receiver is enabled.
            /// </summary>
            IsReceiver = 0x80, // 1 bit
        }
    }
}
