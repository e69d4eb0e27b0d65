namespace Solrovia.Threading.Collections
{
    /// <summary>
    /// What <see cref="QueuerBase{T}.Enqueue"/> does when the queue holds its maximum size.
    /// </summary>
    public enum QueuerFullBehaviour
    {
        ThrowException,
        BlockProducer,
        RemoveFirstOut,
        DiscardNew
    }
}
