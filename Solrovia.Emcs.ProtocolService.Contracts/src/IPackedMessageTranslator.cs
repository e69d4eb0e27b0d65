/*
 * Like IMessageTranslator, but a read returns a collection of messages rather than one; Encoding
 * reports the MessageFormat used.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts
{
    using System.Collections.Generic;
    using System.IO;

    using Solrovia.Messaging.Enums;

    public interface IPackedMessageTranslator<T>
    {
        ICollection<T> ToMessage(byte[] data);

        ICollection<T> ToMessage(Stream data);

        byte[] GetBytes(T message);

        MessageFormat Encoding { get; }
    }
}
