/*
 * A FIFO queue with a fixed capacity that several threads can share, because every operation
 * touching the inner Queue locks on it. Enqueue refuses items once maxCount is reached, while
 * ForceEnqueue discards the oldest item to make room. Peek and Dequeue return default(T) instead
 * of throwing when the queue is empty.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    [SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification="This class wraps the queue class.")]
    public class LimitedLengthQueue<T>
    {
        private readonly int maxCount;
        private readonly Queue<T> queue = new Queue<T>();

        public LimitedLengthQueue(int maxCount)
        {
            this.maxCount = maxCount;
        }

        public int MaxCount
        {
            get
            {
                return maxCount;
            }
        }

        public int Count
        {
            get
            {
                int count = 0;
                try
                {
                    EnterLock();
                    count = queue.Count;
                }
                finally
                {
                    ExitLock();
                }
                return count;
            }
        }

        /// <summary>
        /// Protected so a derived class can hold the same lock across several calls; Monitor is
        /// reentrant, so the public methods still work inside it.
        /// </summary>
        protected void EnterLock()
        {
            Monitor.Enter(queue);
        }

        protected void ExitLock()
        {
            Monitor.Exit(queue);
        }

        /// <summary>
        /// default(T) comes back both for an empty queue and for a stored default value, so the
        /// result alone cannot tell these apart.
        /// </summary>
        public T Peek()
        {
            T item = default(T);
            try
            {
                EnterLock();
                if (queue.Count > 0)
                    item = queue.Peek();
            }
            finally
            {
                ExitLock();
            }
            return item;
        }

        public T Dequeue()
        {
            T item = default(T);
            try
            {
                EnterLock();
                if (queue.Count > 0)
                    item = queue.Dequeue();
            }
            finally
            {
                ExitLock();
            }
            return item;
        }

        /// <summary>
        /// Returns false and drops the item when the queue already holds maxCount items; with
        /// maxCount 3 the fourth call fails until something is dequeued.
        /// </summary>
        public bool Enqueue(T item)
        {
            bool enqueued = false;
            try
            {
                EnterLock();
                if (queue.Count < maxCount)
                {
                    queue.Enqueue(item);
                    enqueued = true;
                }
            }
            finally
            {
                ExitLock();
            }
            return enqueued;
        }

        //overwrite the oldest message.
        public void ForceEnqueue(T item)
        {
            try
            {
                EnterLock();
                // When full, the oldest item goes first so the count stays at maxCount; with
                // maxCount 3 holding A, B, C, adding D leaves B, C, D.
                if (queue.Count >= maxCount)
                {
                    queue.Dequeue();
                }
                queue.Enqueue(item);
            }
            finally
            {
                ExitLock();
            }
        }
    }
}
