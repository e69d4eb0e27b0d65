namespace Solrovia.Server
{
    /// <summary>
    /// The status values a server instance reports with its failover heartbeat (the numbers of
    /// <see cref="FailoverServerStatus"/>).
    /// </summary>
    public static class ServerStatus
    {
        /// <summary>Running, not (yet) serving as the primary instance.</summary>
        public const int Standby = (int)FailoverServerStatus.Up;
    }
}
