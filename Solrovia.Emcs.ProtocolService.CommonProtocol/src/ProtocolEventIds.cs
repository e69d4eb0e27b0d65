using Solrovia.Diagnostics;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    /// <summary>
    /// Event ids the protocol layers log under.
    /// </summary>
    public static class ProtocolEventIds
    {
        public const EventId UnableToOpenPort = EventId.ProtocolServiceTcpStartFail;
    }
}
