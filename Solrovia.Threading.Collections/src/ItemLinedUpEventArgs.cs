using System;

namespace Solrovia.Threading.Collections
{
    /// <summary>
    /// Hands one dequeued item to the handler, which sets <see cref="Result"/> (Success unless set)
    /// and <see cref="RetryOnFailure"/> (false unless set: a failed item is dropped unless the handler asks for a retry).
    /// </summary>
    public class ItemLinedUpEventArgs<T> : EventArgs
    {
        public ItemLinedUpEventArgs(T item, int threadId, int queueCount)
        {
            Item = item;
            ThreadId = threadId;
            QueueCount = queueCount;
            Result = ItemLinedUpResult.Success;
        }

        public T Item { get; private set; }

        /// <summary>The thread that queued the item.</summary>
        public int ThreadId { get; private set; }

        /// <summary>Items left in the main queue when this one was taken.</summary>
        public int QueueCount { get; private set; }

        public ItemLinedUpResult Result { get; set; }

        public bool RetryOnFailure { get; set; }

        public RetryRule RetryRule { get; set; }
    }
}
