namespace Solrovia.Threading.Collections
{
    /// <summary>
    /// The outcome a handler reports for a lined-up item. Success (also named ItemHandled) removes the
    /// item; Pending, UnableToProcess and PendingWithFlush hold it back; any other value counts as a
    /// failure and is retried when the handler asks for it.
    /// </summary>
    public enum ItemLinedUpResult
    {
        Success = 0,
        ItemHandled = Success,
        Pending,
        PendingWithFlush,
        UnableToProcess,
        Failed,
        ServiceUnavailable,
        Exception,
        XofState,
        Unknown
    }
}
