namespace Solrovia.Emcs.Translation.Zendenex.Streaming
{
    using System;
    using System.Runtime.Serialization;
    using Solrovia.Emcs.Translation.Zendenex.CommonUse;

    /// <summary>
    /// Represents a message received from the RTU.
    /// </summary>
    [Serializable]
    public class StreamControlFromRtuBase : StreamingControlBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="StreamControlFromRtuBase" /> class.
        /// </summary>
        /// <param name="info">The <see cref="T:System.Runtime.Serialization.SerializationInfo" /> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext" />) for this serialization.</param>
        protected StreamControlFromRtuBase(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamControlFromRtuBase" /> class.
        /// </summary>
        /// <param name="processId">The process identifier.</param>
        /// <param name="code">The control code.</param>
        /// <param name="data">The control data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        protected StreamControlFromRtuBase(byte processId, StreamingControlCode code, byte[] data)
            : base(processId, code, data)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StreamControlFromRtuBase" /> class.
        /// </summary>
        /// <param name="data">The message data.</param>
        /// <exception cref="ArgumentNullException">Passed-in array is null.</exception>
        /// <exception cref="FormatException">Error reading data.</exception>
        public StreamControlFromRtuBase(byte[] data)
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
            // sealed subtype. The control code byte at offset 1 separates acknowledge requests,
            // forced acknowledgements and normal terminations.
            get { return ZendenexFunctionCode.PromPutStrmCtlFm; }
        }

        /// <summary>
        /// Creates a stronger typed stream control message based on the specified bytes
        /// </summary>
        /// <returns>Created stream control message.</returns>
        public StreamControlFromRtuBase BuildStreamControlMessage()
        {
            // The raw bytes are parsed again into the typed class that matches the control code.
            // Only codes the RTU sends to the server are listed here. Server-to-RTU codes are
            // mapped by StreamControlToRtuBase instead.
            switch (this.Code)
            {
                case StreamingControlCode.RequestAcknowledge:
                    return new StreamingAcknowledgeRequest(this.GetBytes());
                case StreamingControlCode.ForceDataMessageAcknowledge:
                    return new StreamingForceDataAcknowledgeResponse(this.GetBytes());
                case StreamingControlCode.TerminateTransferNormally:
                    return new StreamingTerminateTransferCommand(this.GetBytes());
            }

            // An unlisted code falls out of the switch and returns this same instance. The caller
            // gets the untyped base object back and must read Code to decide what to do.
            return this;
        }
    }
}
