namespace Solrovia.Emcs.Translation.Zendenex.Streaming
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Encoding;

    /// <summary>
    /// Represents an arbitrary data block in the stream.
    /// </summary>
    [Serializable]
    [SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", Justification = "'DataBase' doesn't refer to a database in this case, it is intended as separate words.")]
    public abstract class StreamingDataBase : StreamingMessageBase
    {
        /// <summary>
        /// Data blocks have no control code byte. The block number therefore sits at offsets 1 and
        /// 2, one byte earlier than in control messages, and the block payload starts at offset 3.
        /// </summary>
        private static readonly string[] tags = new string[]
        {
            "processId", 
            "blockHi", 
            "blockLo", 
        };

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingDataBase" /> class.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext" />) for this serialization.</param>
        protected StreamingDataBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingDataBase" /> class.
        /// </summary>
        /// <param name="processId">The process identifier.</param>
        /// <param name="blockNumber">The block number.</param>
        /// <param name="data">The data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        protected StreamingDataBase(byte processId, ushort blockNumber, byte[] data)
            : base(processId, BytePacker.ByteConcatenate(BytePacker.GetBigEndianBytes(blockNumber), data))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingDataBase"/> class.
        /// </summary>
        /// <param name="data">The message data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        /// <exception cref="FormatException">Error reading data.</exception>
        protected StreamingDataBase(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Gets the human-friendly representations of each message byte (index-specific).
        /// </summary>
        /// <value>The field names.</value>
        protected override System.Collections.ObjectModel.ReadOnlyCollection<string> FieldTags
        {
            // The tags list only the header bytes. Payload bytes past offset 2 have no tag of
            // their own.
            get { return new System.Collections.ObjectModel.ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        /// Gets the block number.
        /// </summary>
        /// <value>The block number.</value>
        public ushort BlockNumber
        {
            // The block number is read high byte first from offsets 1 and 2, matching the order
            // the constructor writes it. For example, block 258 is stored as 0x01 then 0x02.
            get { return BytePacker.ToUInt16FromBigEndian(this.GetBytes(), 1); }
        }
    }
}
