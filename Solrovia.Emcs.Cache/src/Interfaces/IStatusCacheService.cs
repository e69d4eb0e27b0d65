namespace Solrovia.Emcs.Cache.Interfaces
{
    /// <summary>
    /// Builds the snapshot that the cache state is saved from.
    /// </summary>
    public interface IStatusCacheService
    {
        /// <summary>
        /// Request a snapshot of emcs, limited to what system can see (system, processes, controllers)
        /// </summary>
        /// <returns></returns>
        Snapshot RequestSnapshot();
    }
}
