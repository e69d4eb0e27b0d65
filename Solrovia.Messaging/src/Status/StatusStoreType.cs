namespace Solrovia.Messaging.Status
{
    /// <summary>
    /// Status data store types. All statuses are store using these data store types.
    /// </summary>
    public enum StatusStoreType
    {
        /// <summary>
        /// Status is a 64 bit value that is store in cache, ui, and history data store
        /// </summary>
        Short = 0,

        /// <summary>
        /// Status is a 192 bit value that is store in history data store
        /// </summary>
        Extended = 1,

        /// <summary>
        /// Status of the nodes of a component (a protocol service, its ports and devices), kept
        /// without extended states.
        /// </summary>
        Node = 2,
    }
}
