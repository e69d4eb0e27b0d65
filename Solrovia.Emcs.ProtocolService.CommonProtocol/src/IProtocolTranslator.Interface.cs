using Solrovia.Emcs.ProtocolService.Contracts;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    /// <summary>
    /// Manages the encoding and decoding of emergency messages to/from wire encoded messages.
    /// </summary>
    public interface IProtocolTranslator<T> : IMessageTranslator<T>
    {
        /// <summary>
        /// Returns the byte marker that opens a frame in this protocol.
        /// </summary>
        byte[] GetStartOfText();
    }
}
