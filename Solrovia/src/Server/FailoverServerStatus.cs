namespace Solrovia.Server
{
    /// <summary>
    /// The failover state a server component reports. NoHeartbeat is the default: a component is
    /// only taken as active with another status.
    /// </summary>
    public enum FailoverServerStatus
    {
        NoHeartbeat = 0,
        Up = 1,
        Active = 2,
        ActiveActive = 3
    }
}
