using Solrovia.Diagnostics;

namespace Solrovia.Emcs.ProtocolService
{
    /// <summary>The log event ids of the protocol service's own faults.</summary>
    internal enum ProtocolInternalEventId
    {
        IncomingMessageQueueFull = EventId.ProtocolServiceIncomingQueueFull,
    }
}
