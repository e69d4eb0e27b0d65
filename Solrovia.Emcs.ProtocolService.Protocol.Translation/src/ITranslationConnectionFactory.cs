/*
 * Creates translation connections, each bound to a destination logical address and layered over a
 * supplied lower-layer protocol connection.
 */
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Messaging;
using System;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    public interface ITranslationConnectionFactory : IDisposable
    {
        ITranslationConnection CreateConnection(LogicalAddress destinationAddress, IProtocolConnection lowerLayerConnection);
    }
}
