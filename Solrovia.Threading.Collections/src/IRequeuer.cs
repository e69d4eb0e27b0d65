namespace Solrovia.Threading.Collections
{
    /// <summary>
    /// The storage behind a <see cref="QueuerBase{T}"/>: a main queue plus a queue of items handed
    /// back for another try.
    /// </summary>
    public interface IRequeuer<T>
    {
        /// <summary>Items in the main queue (failed items included).</summary>
        int QueueCount { get; }

        /// <summary>Items waiting for a retry.</summary>
        int RequeueCount { get; }

        /// <summary>All items held.</summary>
        int Count { get; }

        /// <summary>The next retry if there is one, else the next item of the main queue.</summary>
        T Dequeue();

        T DequeueFromMainQueue();

        T DequeueFromRetriesQueue();

        /// <summary>Takes back the item requeued last.</summary>
        T DequeueLastRetry();

        void Enqueue(T item);

        void Requeue(T item);

        /// <summary>Moves every requeued item to the failed items, which the main queue hands out first.</summary>
        void FailAllRequeuedItems();

        void Clear();

        void CopyTo(T[] array, int arrayIndex);
    }
}
