using System;
using System.Reflection;
using System.Security.Permissions;
using System.Collections.Generic;
using System.Threading;
using Solrovia.Diagnostics;
using System.Linq;
using System.Collections.ObjectModel;

namespace Solrovia.Threading.Collections
{
    /// <summary>
    /// Provides time-prioritised (ordered by time) FIFO storage
    /// </summary>
    /// <typeparam name="T">The type of item to store (ordered by time). Should implement <see cref="IDisposable"/></typeparam>
    public sealed class Scheduler<T> : IDisposable
    {
        const int defaultQueueSize = int.MaxValue;

        static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);

         /// <summary>
        /// Inner class to store the value and the enqueue
        /// </summary>
        class WorkItem : IComparable
        {
            private readonly T item;
            private DateTime start;

            /// <summary>
            /// Initializes a new instance of the WorkItem class
            /// </summary>
            /// <param name="item">The item to store</param>
            /// <param name="start">The time the item was queued</param>
            internal WorkItem(T item, DateTime start)
            {
                this.item = item;
                this.start = start;
            }

            /// <summary>
            /// Retrieves the item enqueued
            /// </summary>
            public T Item
            {
                get { return item; }
            }

            /// <summary>
            /// Gets or sets the time the item was enqueued
            /// </summary>
            public DateTime StartTime
            {
                get { return start; }
                set { start = value; }
            }

            /// <summary>
            /// Compares two instances of WorkItem
            /// </summary>
            /// <param name="o">The instance to compare to</param>
            /// <returns>An integer indicating -1, 0, or 1 based on if this instance is less than, equal to or greater than <paramref name="o"/></returns>
            public int CompareTo(object o)
            {
                var workItem = o as WorkItem;
                // Orders by due time only, so two entries due at the same instant compare equal. o
                // must be a WorkItem.
                return (start.CompareTo(workItem.start));
            }
        }

        /// <summary>
        /// IComparer implementation to facilitate sorting of <see cref="WorkItem"/>'s in a collection
        /// </summary>
        private class WorkItemComparer : IComparer<WorkItem>
        {
            /// <summary>
            /// Compares two instances <see cref="WorkItem"/>
            /// </summary>
            /// <param name="w1">The first instance to compare</param>
            /// <param name="w2">The second instance to compare</param>
            /// <returns>An integer indicating -1, 0, or 1 if the first instance is less than, equal to or greater than the second instance</returns>
            public int Compare(WorkItem w1, WorkItem w2)
            {
                return (w1.CompareTo(w2));
            }
        }

        /// <summary>
        /// Initializes a new instance of the Scheduler class
        /// </summary>
        public Scheduler()
            : this(defaultQueueSize)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Scheduler class
        /// </summary>
        /// <param name="queueName">The queue name to assist with logging</param>
        public Scheduler(string queueName)
            : this(ThreadPriority.Normal, queueName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Scheduler class
        /// </summary>
        /// <param name="consumerThreadPriority">The queue's internal dequeueing thread priority</param>
        /// <param name="queueName">The queue name to assist with logging</param>
        public Scheduler(ThreadPriority consumerThreadPriority, string queueName)
            : this(defaultQueueSize, consumerThreadPriority, queueName)
        {
        }

        /// <summary>
        /// Initializes a new instance of the Scheduler class
        /// </summary>
        /// <param name="queueMaxSize">The maximun size of the queue</param>
        public Scheduler(int queueMaxSize)
            : this(queueMaxSize, ThreadPriority.Normal, string.Empty)
        {
        }
        readonly object sync = new Object();

        /// <summary>
        /// Initializes a new instance of the Scheduler class
        /// </summary>
        /// <param name="queueMaxSize">The maximun size of the queue</param>
        /// <param name="consumerThreadPriority">The queue's internal dequeueing thread priority</param>
        /// <param name="queueName">The queue name to assist with logging</param>
        public Scheduler(int queueMaxSize, ThreadPriority consumerThreadPriority, string queueName)
        {
            // Zero or negative sizes fall back to int.MaxValue, with a warning.
            if (queueMaxSize > 0)
            {
                this.queueMaxSize = queueMaxSize;
            }
            else
            {
                if (log.IsWarnEnabled) log.Warn("Message queue size must be greater than 0. Using default ("+defaultQueueSize.ToString()+") instead.");
                this.queueMaxSize = defaultQueueSize;
            }
            this.consumerThreadPriority = consumerThreadPriority;
            // Starts as stopped so the Start call below passes its compare-exchange.
            stopped = 1;
            this.queueName = queueName;

            // Must precede Start, because the dequeuer uses the queue, index and events created
            // here.
            Initialise();
            Start();
        }

        private void Initialise()
        {
            internalQueue = new SortedList<WorkItem>(new WorkItemComparer());
            itemIndex = new Dictionary<T, IList<WorkItem>>();
            itemLinedUpEvent = new AutoResetEvent(false);
            forceTimeOutRecalc = new AutoResetEvent(false);
            shutdownConsumerThreadEvent = new AutoResetEvent(false);
            numberOfQueuedItems = 0;

            dequeuerRunning = new AutoResetEvent(false);
            // Initially signalled so Stop does not block when no dequeuer has reset it.
            dequeuerStopped = new AutoResetEvent(true);
        }

        /// <summary>
        /// Each handle is swapped to null atomically, so only one caller closes it. The null checks
        /// elsewhere rely on this.
        /// </summary>
        private void Finalise()
        {
            AutoResetEvent temp = dequeuerRunning;
            if (Interlocked.CompareExchange<AutoResetEvent>(ref dequeuerRunning, null, temp) != null)
            {
                temp.Close();
            }

            temp = dequeuerStopped;
            if (Interlocked.CompareExchange<AutoResetEvent>(ref dequeuerStopped, null, temp) != null)
            {
                temp.Close();
            }

            temp = shutdownConsumerThreadEvent;
            if (Interlocked.CompareExchange<AutoResetEvent>(ref shutdownConsumerThreadEvent, null, temp) != null)
            {
                temp.Close();
            }

            temp = itemLinedUpEvent;
            if (Interlocked.CompareExchange<AutoResetEvent>(ref itemLinedUpEvent, null, temp) != null)
            {
                temp.Close();
            }

            temp = forceTimeOutRecalc;
            if (Interlocked.CompareExchange<AutoResetEvent>(ref forceTimeOutRecalc, null, temp) != null)
            {
                temp.Close();
            }
        }

        /// <summary>
        /// Releases all resources used by this <see cref="Scheduler"/>
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this); // This object will be cleaned up by the Dispose method.
        }

        /// <summary>
        /// Releases the unmanaged resources used by the Scheduler and optionally releases the managed resources
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources</param>
        [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        void Dispose(bool disposing)
        {
            // Sets disposed once; later calls, including the finalizer, return immediately.
            if (Interlocked.CompareExchange(ref disposed, 1, 0) == 1)
            {
                return;
            }

            // Stops the dequeuer before its wait handles are closed.
            if (IsStarted) Stop();
            // On the finalizer path the events are left unclosed.
            if (disposing)
            {
                Finalise();
            }
        }

        /// <summary>
        /// Finalizes an instance of Scheduler
        /// </summary>
        ~Scheduler()
        {
            Dispose(false);
        }

        /// <summary>
        /// Retrieves a string representation of this <see cref="Scheduler"/>
        /// </summary>
        /// <returns>The <see cref="Scheduler"/>'s name</returns>
        public override string ToString()
        {
            return queueName;
        }

        /// <summary>
        /// Handles the timed out event
        /// </summary>
        public event EventHandler<ItemTimedOutEventArgs> OnItemTimeout;

        /// <summary>
        /// Starts this <see cref="Scheduler"/> if not already started
        /// </summary>
        public void Start()
        {
            // Atomically moves stopped from 1 to 0, so only one caller creates the dequeuer
            // thread.
            if (Interlocked.CompareExchange(ref stopped, 0, 1) == 0)
            {
                log.Debug("PriorityQueuer already started");
                return;
            }

            dequeueingThread = new Thread(Dequeuer);
            // Background, so the thread does not keep the process alive.
            dequeueingThread.IsBackground = true;
            if ((queueName == null) || (0 == queueName.Length))
            {
                // A default name built from the calling thread's id.
                queueName = string.Format("PriorityDequeuer_{0}", Thread.CurrentThread.ManagedThreadId);
            }
            // A thread name can be set only once. The resulting InvalidOperationException is
            // logged and ignored.
            try
            {
                dequeueingThread.Name = queueName;
            }
            catch (InvalidOperationException e)
            {
                Scheduler<T>.log.Error(e.Message, e);
            }
            dequeueingThread.Priority = consumerThreadPriority;
            dequeueingThread.Start(this);

            // Blocks until the dequeuer has reset dequeuerStopped.
            dequeuerRunning.WaitOne();
        }

        /// <summary>
        /// Stops this <see cref="Scheduler"/> if not already stopped
        /// </summary>
        public void Stop()
        {
            // Atomically moves stopped from 0 to 1, so a second Stop returns at once.
            if (Interlocked.CompareExchange(ref stopped, 1, 0) == 1)
            {
                return;
            }

            if (shutdownConsumerThreadEvent != null)
            {
                // Wakes the dequeuer through index 0 so it leaves its loop.
                shutdownConsumerThreadEvent.Set();
            }

            // Clears pending signals so a later Start does not act on stale ones.
            itemLinedUpEvent.Reset();
            forceTimeOutRecalc.Reset();
            // Waits indefinitely for the dequeuer to exit before draining, so the two never
            // dequeue concurrently.
            dequeuerStopped.WaitOne(-1, false);
            if (shutdownConsumerThreadEvent != null)
            {
                shutdownConsumerThreadEvent.Reset();
            }

            SortedList<WorkItem> temp = internalQueue;
            lock (sync)
            {
                if (temp != null)
                {
                    WorkItem workItem;
                    // Items still queued at stop are disposed if they implement IDisposable. They
                    // never raise OnItemTimeout.
                    while ((temp.Count != 0) && ((workItem = temp.Dequeue()) != null))
                    {
                        T item = workItem.Item;
                        IDisposable disposableItem = item as IDisposable;
                        if (disposableItem != null) disposableItem.Dispose();
                    }
                }
                itemIndex.Clear();
                Interlocked.Exchange(ref numberOfQueuedItems, 0);
            }
        }

        /// <summary>
        /// Adds an item to this <see cref="Scheduler"/>
        /// </summary>
        /// <param name="item">The item to add to this <see cref="Scheduler"/></param>
        /// <param name="timeout">Indicating how long the object should stay queued</param>
        public void Enqueue(T item, TimeSpan timeout)
        {
            // A zero timeout is accepted and makes the item due immediately.
            if (timeout < TimeSpan.Zero)
            {
                if (log.IsErrorEnabled) log.Error("Timeout must not be less than zero.");
                throw new ArgumentOutOfRangeException("timeout");
            }

            if (Interlocked.Read(ref numberOfQueuedItems) >= queueMaxSize)
            {
                if (log.IsWarnEnabled) log.Warn("Queue size cannot exceed " + queueMaxSize);
                throw new LockFreeFifoStorageException(String.Format("Queue size cannot exceed {0}", queueMaxSize));
            }

            // While stopped, the item is not queued; only a warning is logged.
            if (!IsStarted)
            {
                if (log.IsWarnEnabled) log.Warn("Enqueue item while PriorityQueuer not Started.");
            }
            else
            {
                lock (sync)
                {
                    // The due time is a UTC instant. A 5-second timeout gives UtcNow plus 5 s.
                    WorkItem workItem = new WorkItem(item, DateTime.UtcNow + timeout);
                    internalQueue.Add(workItem);
                    // The same item may be queued several times. The index keeps one work item per
                    // enqueue.
                    if (!itemIndex.ContainsKey(item))
                    {
                        itemIndex.Add(item, new List<WorkItem>());
                    }
                    itemIndex[item].Add(workItem);
                    Interlocked.Increment(ref numberOfQueuedItems);

                    if (itemLinedUpEvent != null)
                    {
                        // Wakes the dequeuer to compare the new head with its current wait.
                        itemLinedUpEvent.Set();
                    }
                }
            }
        }

        /// <summary>
        /// Adds an item to this <see cref="Scheduler"/>
        /// </summary>
        /// <param name="item">The item to add to this <see cref="Scheduler"/></param>
        /// <param name="timeout">Indicating how long the object should stay queued</param>
        public void ForceEnqueue(T item, TimeSpan timeout)
        {
            if (timeout < TimeSpan.Zero)
            {
                if (log.IsErrorEnabled) log.Error("Timeout must not be less than zero.");
                throw new ArgumentOutOfRangeException("timeout");
            }

            if (Interlocked.Read(ref numberOfQueuedItems) >= queueMaxSize)
            {
                // When full, every entry of the item at the last queue position is removed to make
                // room.
                if (internalQueue.Count > 0)
                {
                    Remove(internalQueue[internalQueue.Count-1].Item);
                }
            }

            if (!IsStarted)
            {
                if (log.IsWarnEnabled) log.Warn("Enqueue item while PriorityQueuer not Started.");
            }
            else
            {
                lock (sync)
                {
                    WorkItem workItem = new WorkItem(item, DateTime.UtcNow + timeout);
                    internalQueue.Add(workItem);
                    if (!itemIndex.ContainsKey(item))
                    {
                        itemIndex.Add(item, new List<WorkItem>());
                    }
                    itemIndex[item].Add(workItem);
                    Interlocked.Increment(ref numberOfQueuedItems);

                    if (itemLinedUpEvent != null)
                    {
                        itemLinedUpEvent.Set();
                    }
                }
            }
        }

        /// <summary>
        /// Removes an item whose reference matches those items enclosed by the <see cref="Scheduler"/>
        /// </summary>
        /// <param name="item">The item to be removed</param>
        public void Remove(T item)
        {
            lock (sync)
            {
                removeItem(item);
            }
        }

        /// <summary>
        /// Removes all items from the queue
        /// </summary>
        public void RemoveAll()
        {
            lock (sync)
            {
                // Loop until all items have been removed.
                for (int i = internalQueue.Count - 1; i >= 0; i = internalQueue.Count - 1)
                {
                    var item = internalQueue[i];
                    Remove(item.Item);
                }
            }
        }

        /// <summary>
        /// Removes items whose equality is greater than or equal to the value of the input
        /// </summary>
        /// <param name="findValue">The value of the object to find</param>
        public void RemoveByString(string findValue)
        {
            const int defaultStartPos = 0;
            const int defaultEndPos = 0;

            lock (sync)
            {
                for (int i = defaultStartPos; i < internalQueue.Count; i++)
                {
                    WorkItem workItem = internalQueue[i];
                    // CompareOrdinal returning 0 means the strings are exactly equal.
                    if (string.CompareOrdinal(workItem.Item.ToString(), findValue) == defaultEndPos)
                    {
                        removeItem(workItem.Item);
                        // Only the first matching item is removed, though all of its entries go.
                        break; // Stop looping. The item has been removed.
                    }
                }
            }
        }

        /// <summary>
        /// Retrieves a specified item by its string representation equalling the input string
        /// </summary>
        /// <param name="findValue">The value of the object to find</param>
        /// <returns></returns>
        public Collection<T> GetByString(string findValue)
        {
            const int defaultStartPos = 0;
            const int defaultEndPos = 0;

            Collection<T> workItems = new Collection<T>();

            lock (sync)
            {
                for (int i = defaultStartPos; i < internalQueue.Count; i++)
                {
                    WorkItem workItem = internalQueue[i];
                    if (string.CompareOrdinal(workItem.Item.ToString(), findValue) == defaultEndPos)
                    {
                        // An item queued several times appears once per entry.
                        workItems.Add(workItem.Item);
                    }
                }
            }

            return workItems;
        }

        /// <summary>
        /// Replaces the given item with the new item and/or timeout "value"
        /// </summary>
        /// <param name="item">The value of the item we want to replace in the queue</param>
        /// <param name="timeout">The TimeSpan of the replaced and replacement item</param>
        /// <param name="addIfNotFound">If the item is not found and this param is set then the item will be added to the queue</param>
        public void Replace(T item, TimeSpan timeout, bool addIfNotFound)
        {
            lock (sync)
            {
                if (itemIndex.ContainsKey(item))
                {
                    // Every entry of the item is re-timed to UtcNow plus timeout.
                    foreach (WorkItem workItem in itemIndex[item])
                    {
                        // SortedList is not sorted after changing property StartTime.
                        bool wasFirst = internalQueue.IndexOf(workItem) == 0;
                        if (internalQueue.Contains(workItem)) internalQueue.Remove(workItem);
                        workItem.StartTime = DateTime.UtcNow + timeout;
                        internalQueue.Add(workItem);
                        // A move to or from the front needs the dequeuer to recalculate its wait.
                        if ((wasFirst || internalQueue.IndexOf(workItem) == 0) && forceTimeOutRecalc != null)
                        {
                            forceTimeOutRecalc.Set();
                        }
                    }
                }
                else
                {
                    // Enqueue takes the same lock. Monitor locks are re-entrant on the same
                    // thread.
                    if (addIfNotFound) Enqueue(item, timeout);
                }
            }
        }

        /// <summary>
        /// Determines if an item exist in the queue by performing a OrdinalComparison of two strings
        /// </summary>
        /// <param name="findValue">The string representation of the item being searched</param>
        /// <returns>true if the item is found, otherwise false</returns>
        public bool FindByString(string findValue)
        {
            lock (sync)
            {
                foreach (WorkItem workItem in internalQueue)
                {
                    if (string.CompareOrdinal(workItem.Item.ToString(), findValue) == 0)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// <para>Creates and returns a list of unique queue items, their scheduled processing time</para>
        /// <para>This function is used for am audit trail or for external publishing queue items</para>
        /// </summary>
        /// <returns>A list of unique queue items, their scheduled processing time</returns>
        public Dictionary<T, DateTime> ListQueueItems()
        {
            Dictionary<T, DateTime> returnQueue = new Dictionary<T, DateTime>();

            lock (sync)
            {
                for (int i = 0; i < internalQueue.Count; i++)
                {
                    // For an item queued more than once, the entry met first in queue order is
                    // kept.
                    if (!returnQueue.ContainsKey(internalQueue[i].Item))
                    {
                        returnQueue.Add(internalQueue[i].Item, internalQueue[i].StartTime);
                    }
                }
            }
            return (returnQueue);
        }

        /// <summary>
        /// Runs on the background thread. It waits on the shutdown, item-added and recalculation
        /// events, or until the earliest item is due, then raises OnItemTimeout for each item it
        /// removes.
        /// </summary>
        void Dequeuer(object parameter)
        {
            // Reset before signalling running, so a Stop issued after Start returns blocks until
            // this loop has exited.
            dequeuerStopped.Reset();
            dequeuerRunning.Set(); // Dequeuer running. Allow for any waiting threads to continue.

            if (!IsStarted)
            {
                if (log.IsErrorEnabled) log.Error("Cannot run Dequeuer because PriorityQueuer is Stopped");
            }
            else
            {
                // -1 ms means an infinite wait until one of the events is set.
                TimeSpan dequeueTimeOut = TimeSpan.FromMilliseconds(-1);
                // The order fixes the event ids tested below (0 shutdown, 1 added or removed, 2
                // replaced). WaitAny returns the lowest index when several are set, so shutdown
                // wins over pending item signals.
                WaitHandle[] waitHandles = new WaitHandle[] { shutdownConsumerThreadEvent, itemLinedUpEvent, forceTimeOutRecalc };
                SortedList<WorkItem> temp = this.internalQueue;

                // Continue running until the priority queue has been stopped add signalled via waitHandles[0]
                while (true)
                {
                    if (!IsStarted)
                    {
                        break;
                    }
                    if (disposed == 1)
                    {
                        break;
                    }

                    try
                    {
                        // Wait for the queue to be signalled by waitHandles[1] that an item has been added or until
                        // the next time out because it has "expired".
                        var eventId = WaitHandle.WaitAny(waitHandles, dequeueTimeOut, false);
                        if (eventId == 0) // Thread terminated event
                        {
                            break;
                        }

                        if ((eventId == 1) || (eventId == 2)) // Item has been added or replaced event
                        {
                            // If we can get a lock and the queue count is not empty then check the dequeue timeout
                            // If the timeout is less than zero it means the item have "expired" and must be dequeued.
                            // If the timeout is greater then zero it means an item has been queued on top of the stack
                            // and we need to check whether the item occurs before the current item; if it does, then
                            // set the dequeueTimeOut to the new item.
                            lock (sync)
                            {
                                // Empty after a signal, for example when the only item was
                                // removed: wait indefinitely again.
                                if (temp.Count == 0)
                                {
                                    dequeueTimeOut = TimeSpan.FromMilliseconds(-1);
                                    continue;
                                }

                                var timeout = temp[0].StartTime - DateTime.UtcNow;
                                if (timeout > TimeSpan.Zero)
                                {
                                    // The wait always follows the current head, because an add,
                                    // removal or replace can make it earlier or later than the
                                    // current wait.
                                    dequeueTimeOut = timeout;
                                    // The head is not yet due, so go back to waiting with the
                                    // recalculated timeout.
                                    continue;
                                }
                            }
                        }

                        // Reached on a timeout, or on a signal when the head is already due.
                        var dequeueContinue = true;

                        // If the timeout has expired or the supplied item has "replaced" a previously queued item, then
                        // dequeue all items that have expired; not just the top one.
                        while (dequeueContinue)
                        {
                            WorkItem workItem = null;

                            // Lock the private sync object and get the item from the top of the queue.
                            // If something went wrong (the queue was empty), then log an error and exit the loop.
                            // Remove the item from the itemIndex and decrement the queued item count. Then check the
                            // queue after the dequeue operation and set the correct dequeue timeout.
                            lock (sync)
                            {
                                // The queue can empty between the timeout and taking the lock if
                                // items are removed meanwhile.
                                if (temp.Count == 0)
                                {
                                    if (log.IsErrorEnabled) log.Error("PriorityQueuer timeout, but queue is empty");
                                    break;
                                }

                                workItem = temp.Dequeue();
                                // Drop the key once its list is empty. Then ContainsKey in Remove
                                // and Replace reflects only items still queued.
                                if (itemIndex.ContainsKey(workItem.Item) && itemIndex[workItem.Item].Contains(workItem))
                                {
                                    itemIndex[workItem.Item].Remove(workItem);
                                    if (itemIndex[workItem.Item].Count == 0)
                                    {
                                        itemIndex.Remove(workItem.Item);
                                    }
                                }

                                Interlocked.Decrement(ref numberOfQueuedItems);

                                if (temp.Count > 0)
                                {
                                    DateTime dtStart = temp[0].StartTime;
                                    DateTime dtNow = DateTime.UtcNow;
                                    if (dtStart >= dtNow)
                                    {
                                        dequeueTimeOut = dtStart - dtNow;
                                        // Keep draining only while the next head is due exactly
                                        // now. If it is already overdue, the branch is skipped and
                                        // dequeueContinue stays true, so all overdue items are
                                        // drained in this pass.
                                        dequeueContinue = (temp.Count > 0 && dequeueTimeOut.TotalSeconds == 0);
                                    }
                                }
                                else
                                {
                                    dequeueContinue = false;
                                    // Nothing left, so wait without a timeout until the next
                                    // enqueue.
                                    dequeueTimeOut = TimeSpan.FromMilliseconds(-1);
                                }
                            }

                            // Notify with event the timeout and indicate which item timed out.
                            EventHandler<ItemTimedOutEventArgs> timedOut = this.OnItemTimeout;
                            if (timedOut != null)
                            {
                                timedOut(this, new ItemTimedOutEventArgs(workItem.Item));
                            }
                        }

                    }
                    catch (ObjectDisposedException)
                    {
                        // The events are closed by Finalise. A wait on a closed handle ends the
                        // loop.
                        break;
                    }
                }
                // Releases Stop, which waits on this event before draining the queue.
                dequeuerStopped.Set();
            }
        }

        /// <summary>
        /// Retrieves an array of strings containing all elements in this <see cref="Scheduler"/>
        /// </summary>
        /// <returns>An array of all items enqueued</returns>
        public string[] ToStrings()
        {
            lock (sync)
            {
                IList<String> workItems = new List<String>();
                foreach (var kvp in itemIndex)
                {
                    workItems.Add(kvp.Key.ToString());
                    foreach (WorkItem workItem in kvp.Value)
                    {
                        workItems.Add(" " + workItem);
                    }
                }
                return workItems.ToArray();
            }
        }

        /// <summary>
        /// Retrieves the current number of items enqueued in this <see cref="Scheduler"/>
        /// </summary>
        public long NumberOfEnqueuedItems
        {
            get
            {
                // Interlocked.Read makes the 64-bit read atomic on 32-bit platforms.
                return Interlocked.Read(ref numberOfQueuedItems);
            }
        }

        /// <summary>
        /// The event to set with the item has timed out
        /// </summary>
        public sealed class ItemTimedOutEventArgs : EventArgs
        {
            private readonly T item;

            /// <summary>
            /// Initializes a new instance of the ItemTimedOutEventArgs class
            /// </summary>
            /// <param name="item">The item that has timed out</param>
            public ItemTimedOutEventArgs(T item)
            {
                this.item = item;
            }

            /// <summary>
            /// Retrieves the item that has timed out in the event
            /// </summary>
            public T Item
            {
                get { return item; }
            }
        }

        /// <summary>
        /// Determines whether this instance is started
        /// </summary>
        /// <returns>true if this instance is started, otherwise false</returns>
        public bool IsStarted
        {
            get
            {
                if (stopped == 0) return true;
                return false;
            }
        }

        /// <summary>
        /// Callers must hold sync. All entries of the item are removed and the counter is
        /// decremented once per entry.
        /// </summary>
        void removeItem(T item)
        {
            if (itemIndex.ContainsKey(item))
            {
                foreach (WorkItem workItem in itemIndex[item])
                {
                    // The position is read before removal to tell whether the head changed.
                    int index = internalQueue.IndexOf(workItem);
                    internalQueue.Remove(workItem);
                    Interlocked.Decrement(ref numberOfQueuedItems);
                    // If the item removed is the first item in the collection, then notify the dequeueTimer to expire previously invoked timer
                    // and trigger a new timer with the next item in the internalQueue
                    if (index == 0 && itemLinedUpEvent != null)
                    {
                        itemLinedUpEvent.Set();
                    }
                }

                itemIndex.Remove(item);
            }
        }

        private int disposed;
        private readonly ThreadPriority consumerThreadPriority;
        private SortedList<WorkItem> internalQueue;
        private IDictionary<T, IList<WorkItem>> itemIndex;
        private AutoResetEvent itemLinedUpEvent;
        private AutoResetEvent forceTimeOutRecalc;

        private Thread dequeueingThread;
        private AutoResetEvent shutdownConsumerThreadEvent;

        private long numberOfQueuedItems;
        private string queueName;
        private int stopped;
        readonly int queueMaxSize;

        private AutoResetEvent dequeuerRunning;
        private AutoResetEvent dequeuerStopped;
    }
}
