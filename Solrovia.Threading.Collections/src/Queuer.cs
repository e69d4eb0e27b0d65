using System;
using System.Collections.Generic;
using System.Threading;

namespace Solrovia.Threading.Collections
{
    /// <summary>
    /// A first-in first-out <see cref="QueuerBase{T}"/>: items are handed out in the order they came,
    /// with retries before new items.
    /// </summary>
    public sealed class Queuer<T> : QueuerBase<T>
    {
        public Queuer(QueuerFullBehaviour fullBehaviour, int queueMaxSize, ThreadPriority consumerThreadPriority, string queueName)
            : base(new Requeuer(), fullBehaviour, queueMaxSize, consumerThreadPriority, queueName)
        {
        }

        protected override RetryRule DefaultRetryRule
        {
            get { return new RetryRule(new TimeSpan(0, 0, 1), 5); }
        }

        private sealed class Requeuer : IRequeuer<QueueItem<T>>
        {
            private readonly Queue<QueueItem<T>> mainQueue = new Queue<QueueItem<T>>();
            private readonly LinkedList<QueueItem<T>> reQueue = new LinkedList<QueueItem<T>>();
            private readonly LinkedList<QueueItem<T>> failedItems = new LinkedList<QueueItem<T>>();

            public int QueueCount
            {
                get { return mainQueue.Count + failedItems.Count; }
            }

            public int RequeueCount
            {
                get { return reQueue.Count; }
            }

            public int Count
            {
                get { return QueueCount + RequeueCount; }
            }

            public QueueItem<T> Dequeue()
            {
                return DequeueFromRetriesQueue() ?? DequeueFromMainQueue();
            }

            public QueueItem<T> DequeueFromMainQueue()
            {
                if (failedItems.Count > 0)
                {
                    var failed = failedItems.Last.Value;
                    failedItems.RemoveLast();
                    return failed;
                }
                return mainQueue.Count > 0 ? mainQueue.Dequeue() : null;
            }

            public QueueItem<T> DequeueFromRetriesQueue()
            {
                if (reQueue.Count == 0)
                    return null;
                var item = reQueue.Last.Value;
                reQueue.RemoveLast();
                return item;
            }

            public QueueItem<T> DequeueLastRetry()
            {
                if (reQueue.Count == 0)
                    return null;
                var item = reQueue.First.Value;
                reQueue.RemoveFirst();
                return item;
            }

            public void Enqueue(QueueItem<T> item)
            {
                if (item != null)
                    mainQueue.Enqueue(item);
            }

            public void Requeue(QueueItem<T> item)
            {
                if (item != null)
                    reQueue.AddFirst(item);
            }

            public void FailAllRequeuedItems()
            {
                for (var item = DequeueLastRetry(); item != null; item = DequeueLastRetry())
                    failedItems.AddLast(item);
            }

            public void Clear()
            {
                mainQueue.Clear();
                reQueue.Clear();
                failedItems.Clear();
            }

            public void CopyTo(QueueItem<T>[] array, int arrayIndex)
            {
                reQueue.CopyTo(array, arrayIndex);
                arrayIndex += reQueue.Count;
                failedItems.CopyTo(array, arrayIndex);
                arrayIndex += failedItems.Count;
                mainQueue.CopyTo(array, arrayIndex);
            }
        }
    }
}
