using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    /// <summary>
    /// Represents the base level of a message as it travels through the protocol service.
    /// </summary>
    public class ProtocolMessage : IProtocolMessage
    {
        /// <summary>
        /// The array is held by reference, so changes made by the caller after construction show
        /// through GetByteData.
        /// </summary>
        readonly byte[] data;
        readonly ProtocolMessageType messageType;

        public ProtocolMessage(byte[] data)
        {
            this.data = data;
            // Messages built from bytes alone are marked as not processed by the protocol engine.
            messageType = ProtocolMessageType.None;
        }

        public ProtocolMessage(byte[] data, ProtocolMessageType messageType)
        {
            this.data = data;
            this.messageType = messageType;
        }

        /// <summary>
        /// Returns the byte-stream representation of the data or message as it exists at its particular stage
        /// of protocol processing.
        /// </summary>
        /// <returns></returns>
        public byte[] GetByteData()
        {
            return data;
        }

        /// <summary>
        /// Denotes the protocol message type.
        /// </summary>
        public ProtocolMessageType MessageType
        {
            get { return messageType; }
        }

        /// <summary>
        /// Gets a value indicating how the message is encoded.
        /// </summary>
        public MessageFormat Encoding
        {
            // This type always reports an unspecified format, whatever the data holds.
            get { return MessageFormat.Unspecified; }
        }
    }
}
