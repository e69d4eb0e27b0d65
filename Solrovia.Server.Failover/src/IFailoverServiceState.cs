namespace Solrovia.Server
{
    /// <summary>
    /// Interface to read the service state.
    /// </summary>
    public interface IFailoverServiceState
    {
        /// <summary>
        /// Gets a value indicating whether [is service running in standby mode].
        /// </summary>
        /// <value>
        ///   <c>true</c> if [is service running in standby mode]; otherwise, <c>false</c>.
        /// </value>
        bool IsServiceRunningInStandbyMode { get; }
    }
}
