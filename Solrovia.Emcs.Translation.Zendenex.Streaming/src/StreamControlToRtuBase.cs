namespace Solrovia.Emcs.Translation.Zendenex.Streaming
{
    using System;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// Represents a message sent to the RTU.
    /// </summary>
    [Serializable]
    public class StreamControlToRtuBase : StreamingControlBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StreamControlToRtuBase" /> class.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext" />) for this serialization.</param>
        protected StreamControlToRtuBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamControlToRtuBase" /> class.
        /// </summary>
        /// <param name="processId">The process identifier.</param>
        /// <param name="code">The control code.</param>
        /// <param name="data">The control data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        protected StreamControlToRtuBase(byte processId, StreamingControlCode code, byte[] data)
            : base(processId, code, data)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamControlToRtuBase" /> class.
        /// </summary>
        /// <param name="data">The message data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        /// <exception cref="FormatException">Error reading data.</exception>
        public StreamControlToRtuBase(byte[] data)
            : base(data)
        {
        }

        /// <summary>
        /// Gets the SOLROVIA 1000 function code for this message type.
        /// </summary>
        /// <value>The function code.</value>
        public override ZendenexFunctionCode FunctionCode
        {
            // Every message built on this class reports this one function code, including each
            // sealed subtype. The subtypes differ only in the control code byte at offset 1, which
            // BuildStreamControlMessage uses to choose the typed class.
            get { return ZendenexFunctionCode.PromGetStrmCtlToRTU; }
        }

        /// <summary>
        /// Creates a stronger typed stream control message based on the specified bytes
        /// </summary>
        /// <returns>Created stream control message.</returns>
        public StreamControlToRtuBase BuildStreamControlMessage()
        {
            // The raw bytes are parsed again into the typed class that matches the control code.
            // Only codes the server sends to the RTU are listed here. Codes that travel from the
            // RTU are mapped by StreamControlFromRtuBase instead.
            switch (this.Code)
            {
                case StreamingControlCode.CommenceTransfer:
                    return new StreamingCommenceTransferCommand(this.GetBytes());
                case StreamingControlCode.DataMessageAcknowledge:
                    return new StreamingDataMessageAcknowledge(this.GetBytes());
                case StreamingControlCode.DataMessageNotAcknowledge:
                    return new StreamingDataMessageNotAcknowledge(this.GetBytes());
                case StreamingControlCode.TerminateTransferAcknowledge:
                    return new StreamingTerminateTransferAcknowledge(this.GetBytes());
                default:
                    // An unlisted code returns this same instance, not a copy. The caller then
                    // holds the generic base type and has to check Code itself to decide how to
                    // handle the message.
                    return this;
            }
        }
    }
}
