namespace Solrovia.Emcs.Translation.Zendenex.Streaming
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// Represents a message sent from the RTU to notify the master that the process has terminated normally.
    /// </summary>
    [Serializable]
    public sealed class StreamingTerminateTransferCommand : StreamControlFromRtuBase
    {
        /// <summary>
        /// This message travels from the RTU and is only the process id plus the
        /// TerminateTransferNormally code. StreamControlFromRtuBase maps that code to this class.
        /// </summary>
        private static readonly string[] tags = new string[]
        {
            "processId",
            "code",
        };

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingTerminateTransferCommand"/> class.
        /// </summary>
        /// <param name="info">The information.</param>
        /// <param name="context">The context.</param>
        private StreamingTerminateTransferCommand(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingTerminateTransferCommand"/> class.
        /// </summary>
        /// <param name="processId">The process identifier.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        public StreamingTerminateTransferCommand(byte processId)
            : base(processId, StreamingControlCode.TerminateTransferNormally, new byte[0])
        {
        }

        /// <summary>
        /// Initializes a new instance of the 
        /// <see cref="StreamingTerminateTransferCommand"/> class.
        /// </summary>
        /// <param name="data">The message data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        /// <exception cref="FormatException">Error reading data.</exception>
        public StreamingTerminateTransferCommand(byte[] data)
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
