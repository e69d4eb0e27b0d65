namespace Solrovia.Emcs.Translation.Zendenex.Streaming
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// Represents a command from the server (master) requesting a file 
    /// transfer is to begin.
    /// </summary>
    [Serializable]
    public sealed class StreamingCommenceTransferCommand : StreamControlToRtuBase
    {
        /// <summary>
        /// The message is only the process id at offset 0 and the CommenceTransfer code at offset
        /// 1. The constructor that takes a process id passes an empty payload, so no bytes follow
        /// the code and there are no more tags to name.
        /// </summary>
        private static readonly string[] tags = new string[]
        {
            "processId",
            "code",
        };

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingCommenceTransferCommand"/> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        private StreamingCommenceTransferCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingCommenceTransferCommand"/> class.
        /// </summary>
        /// <param name="processId">The process identifier.</param>
        public StreamingCommenceTransferCommand(byte processId)
            : base(processId, StreamingControlCode.CommenceTransfer, new byte[0])
        {
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingCommenceTransferCommand"/> class.
        /// </summary>
        /// <param name="data">The message data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        /// <exception cref="FormatException">Error reading data.</exception>
        public StreamingCommenceTransferCommand(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Gets the human-friendly representations of each message byte (index-specific).
        /// </summary>
        /// <value>The field names.</value>
        protected override ReadOnlyCollection<string> FieldTags
        {
            // Each call wraps the shared static array in a new read-only collection. Callers can
            // read the tag names but cannot replace entries in the array that every instance uses.
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }
}
