namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    /// <summary>
    /// Connecting and Disconnecting are the transitional states.
    /// </summary>
    public enum ConnectionState
    {
        Disconnected,
        Connecting,
        Connected,
        Disconnecting
    }
}
