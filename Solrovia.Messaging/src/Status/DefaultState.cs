namespace Solrovia.Messaging.Status
{
    /// <summary>
    /// Default status states for merging
    /// </summary>
    public enum DefaultState : ulong
    {
        /// <summary>
        /// Zero, no flags set
        /// </summary>
        Zero = 0UL,

        /// <summary>
        /// Use disconnected state value
        /// </summary>
        Undefined = 1UL << 59
    }
}
