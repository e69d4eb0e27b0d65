namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public enum SendResult
    {
        /// <summary>
        /// Failed is listed first, so an unset result counts as a failure.
        /// </summary>
        Failed,
        Success,
        Pending,
        UnableToProcess,
        PendingWithFlush
    }
}
