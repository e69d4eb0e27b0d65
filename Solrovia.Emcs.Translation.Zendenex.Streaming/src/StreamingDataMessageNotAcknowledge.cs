namespace Solrovia.Emcs.Translation.Zendenex.Streaming
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// Represents a negative acknowledgement that a block was not received accurately.
    /// </summary>
    [Serializable]
    public sealed class StreamingDataMessageNotAcknowledge : StreamControlToRtuBase
    {
        /// <summary>
        /// Layout: process id, control code, block number in two bytes with the high byte first,
        /// then one error code byte at offset 4. The rejection therefore always names the block it
        /// refers to.
        /// </summary>
        private static readonly string[] tags = new string[]
        {
            "processId", 
            "code", 
            "blockNumberHi", 
            "blockNumberLo",
            "errorCode", 
        }; 
        
        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingDataMessageNotAcknowledge"/> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        private StreamingDataMessageNotAcknowledge(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingDataMessageNotAcknowledge"/> class.
        /// </summary>
        /// <param name="processId">The process identifier.</param>
        /// <param name="blockNumber">The block number.</param>
        /// <param name="errorCode">The error code.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        public StreamingDataMessageNotAcknowledge(byte processId, ushort blockNumber, StreamingErrorCode errorCode)
            : base(processId, StreamingControlCode.DataMessageNotAcknowledge, BytePacker.ByteConcatenate(BytePacker.GetBigEndianBytes(blockNumber), new byte[] { (byte)errorCode }))
        {
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingDataMessageNotAcknowledge"/> class.
        /// </summary>
        /// <param name="data">The message data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        /// <exception cref="FormatException">Error reading data.</exception>
        public StreamingDataMessageNotAcknowledge(byte[] data)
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
            // Offsets 2 and 3 hold the rejected block number, high byte first, in the same
            // position as in StreamingDataMessageAcknowledge.
            get { return BytePacker.ToUInt16FromBigEndian(this.GetBytes(), 2); }
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        /// <value>The error code.</value>
        public StreamingErrorCode ErrorCode
        {
            // The error code is a single byte cast without checking, so a value with no enum
            // member shows up as an undefined StreamingErrorCode. The constructor writes the enum
            // as one byte, so values above 255 do not fit.
            get { return (StreamingErrorCode)this.GetMessageByte(4); }
        }
    }
}
