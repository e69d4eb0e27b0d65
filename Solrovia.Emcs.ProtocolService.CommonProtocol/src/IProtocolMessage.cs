using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    /// <summary>
    /// Denotes important information about the message as it transitions through the protocol engine.
    /// </summary>
    public interface IProtocolMessage
    {
        /// <summary>
        /// Gets the message type.
        /// </summary>
        /// <seealso cref="ProtocolMessageType"/>
        ProtocolMessageType MessageType { get; }

        /// <summary>
        /// Reports how the message content is encoded.
        /// </summary>
        MessageFormat Encoding { get; }

        /// <summary>
        /// Returns the data associated with this message converted to its byte stream
        /// form, suitable for transport or wire encoding.
        /// </summary>
        // This is a method call instead of a property because calling a property
        // may expose the reader to expecting data to be available without causing a processing load which may be costly.
        byte[] GetByteData();
    }
}
