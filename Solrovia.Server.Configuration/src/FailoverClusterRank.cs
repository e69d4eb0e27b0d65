namespace Solrovia.Server
{
    /// <summary>
    /// The role of a server instance in its failover cluster. Normal (0) is a stand-by instance,
    /// the role every instance starts in. The cluster's heartbeat procedure answers a heartbeat
    /// with IsPrimaryRank for the instance that should be primary, ActingPrimaryRank for one
    /// that replaces the primary of higher priority while that one is away, and Normal for the
    /// others. FailingoverRole and ReturningToPrimaryRank are the instance's own states while it
    /// takes over or falls back.
    /// </summary>
    public enum FailoverClusterRank
    {
        Normal = 0,
        IsPrimaryRank = 1,
        ActingPrimaryRank = 2,
        ReturningToPrimaryRank = 3,
        FailingoverRole = 4,
        // Name the protocol service (054) uses for a service that is not part of a failover pair.
        Peer = 5
    }
}
