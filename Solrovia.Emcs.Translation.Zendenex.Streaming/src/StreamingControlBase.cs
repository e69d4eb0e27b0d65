namespace Solrovia.Emcs.Translation.Zendenex.Streaming
{
    using System;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Encoding;

    /// <summary>
    /// Represents a message passed to or from an RTU pertaining to stream control.
    /// </summary>
    [Serializable]
    public abstract class StreamingControlBase : StreamingMessageBase
    {
        /// <summary>
        /// Control layout: byte 0 is the process id, byte 1 is the control code, and any control
        /// data starts at byte 2. For example, process id 5 with data 0x01, 0x02 is sent as 5,
        /// code, 0x01, 0x02.
        /// </summary>
        private static readonly string[] tags = new string[]
        {
            "processId", 
            "code", 
        }; 

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingControlBase" /> class.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext" />) for this serialization.</param>
        protected StreamingControlBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingControlBase" /> class.
        /// </summary>
        /// <param name="processId">The process identifier.</param>
        /// <param name="code">The control code.</param>
        /// <param name="data">The control data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        protected StreamingControlBase(byte processId, StreamingControlCode code, byte[] data)
            : base(processId, BytePacker.ByteConcatenate(new byte[] { (byte)code }, data))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamingControlBase"/> class.
        /// </summary>
        /// <param name="data">The message data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        /// <exception cref="FormatException">Error reading data.</exception>
        protected StreamingControlBase(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Gets the human-friendly representations of each message byte (index-specific).
        /// </summary>
        /// <value>The field names.</value>
        protected override System.Collections.ObjectModel.ReadOnlyCollection<string> FieldTags
        {
            get { return new System.Collections.ObjectModel.ReadOnlyCollection<string>(tags); }
        }

        /// <summary>
        /// Gets the control code.
        /// </summary>
        /// <value>The control code.</value>
        public StreamingControlCode Code
        {
            // The cast does not check the value. A byte with no matching member becomes an
            // undefined StreamingControlCode, which both dispatch switches send to their fallback
            // branch.
            get { return (StreamingControlCode)this.GetMessageByte(1); }
        }
    }
}
