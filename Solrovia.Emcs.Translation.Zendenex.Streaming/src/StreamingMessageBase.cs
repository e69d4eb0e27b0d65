namespace Solrovia.Emcs.Translation.Zendenex.Streaming
{
    using System;
    using System.Collections.ObjectModel;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Encoding;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// The base message of all streaming messages.
    /// </summary>
    [Serializable]
    public abstract class StreamingMessageBase : ZendenexMessageBase
    {
        /// <summary>
        /// Every streaming message begins with the process id at byte 0. Subclasses place their own
        /// fields after it, so their offsets start at 1.
        /// </summary>
        private static readonly string[] tags = new string[]
        {
            "processId", 
        }; 

        /// <summary>
        /// Initializes a new instance of the StreamingMessageBase class.
        /// </summary>
        /// <param name="info">The SerializationInfo.</param>
        /// <param name="context">The StreamingContext.</param>
        protected StreamingMessageBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the StreamingMessageBase class.
        /// </summary>
        /// <param name="processId">The processId.</param>
        /// <param name="data">The data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        protected StreamingMessageBase(byte processId, byte[] data)
            : base(BytePacker.ByteConcatenate(new byte[] { processId }, data))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingMessageBase"/> class.
        /// </summary>
        /// <param name="data">The message data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        /// <exception cref="FormatException">Error reading data.</exception>
        protected StreamingMessageBase(byte[] data)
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
        /// Gets the ProcessId.
        /// </summary>
        public byte ProcessId
        {
            // The process id is read from offset 0, where the constructor that takes a process id
            // puts it ahead of the data.
            get { return this.GetMessageByte(0); }
        }
    }
}
