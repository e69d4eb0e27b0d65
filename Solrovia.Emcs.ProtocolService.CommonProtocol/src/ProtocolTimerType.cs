namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    /// <summary>
    /// Ids of protocol timers (ProtocolTimer.Id) named by their use.
    /// </summary>
    public static class ProtocolTimerType
    {
        public const int EventUploadSessionIdleTimeout = 25;
    }
}
