namespace Solrovia.Emcs.Translation.Zendenex.Streaming
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// Represents a message sent from the server (master) to the RTU acknowledging a clean disconnect.
    /// </summary>
    [Serializable]
    public sealed class StreamingTerminateTransferAcknowledge : StreamControlToRtuBase
    {
        /// <summary>
        /// The message is only the process id and the TerminateTransferAcknowledge code. The
        /// constructor that takes a process id passes no data, so the message is two bytes long.
        /// </summary>
        private static readonly string[] tags = new string[]
        {
            "processId",
            "code",
        };

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingTerminateTransferAcknowledge"/> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        private StreamingTerminateTransferAcknowledge(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingTerminateTransferAcknowledge"/> class.
        /// </summary>
        /// <param name="processId">The process identifier.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        public StreamingTerminateTransferAcknowledge(byte processId)
            : base(processId, StreamingControlCode.TerminateTransferAcknowledge, new byte[0])
        {
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingTerminateTransferAcknowledge"/> class.
        /// </summary>
        /// <param name="data">The message data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        /// <exception cref="FormatException">Error reading data.</exception>
        public StreamingTerminateTransferAcknowledge(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Gets the human-friendly representations of each message byte (index-specific).
        /// </summary>
        /// <value>The field names.</value>
        protected override ReadOnlyCollection<string> FieldTags
        {
            // Each call returns a new read-only view of the shared static tags, so callers cannot
            // change the names that every instance uses.
            get { return new ReadOnlyCollection<string>(tags); }
        }
    }
}
