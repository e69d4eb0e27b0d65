/*
 * Converts between a message type T and bytes, reading from arrays or streams.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using System.IO;

    public interface IMessageTranslator<T>
    {
        T ToMessage(byte[] data);

        T ToMessage(Stream data);

        byte[] GetBytes(T message);
    }
}
