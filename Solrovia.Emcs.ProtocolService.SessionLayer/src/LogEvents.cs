using Solrovia.Diagnostics;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    /// <summary>
    /// Event ids the OpenSolrovia session layer logs under, by protocol (Opc: the OpenSolrovia
    /// protocol connection).
    /// </summary>
    internal static class LogEvents
    {
        internal static class Opc
        {
            public const EventId MacError = EventId.MacError;
        }
    }
}
