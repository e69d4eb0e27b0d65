/*
 * Orders subscription items for the queuer: Enqueue sorts each item into one of four queues by
 * message kind, Requeue keeps retries in a linked list, and FailAllRequeuedItems moves all retries
 * into a failed list. Dequeue takes the oldest retry first, then any failed item, then rotates
 * over the four queues: command response, high-priority event, low-priority event, event response.
 * The six collections and the rotation cursor are plain fields with no locking here, so calls from
 * several threads need outside synchronisation.
 */
namespace Solrovia.Emcs.MessageBus {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;
    using Solrovia.Core.Contracts;
    using Solrovia.Threading.Collections;

    public class PriorityMessageRequeuer : IRequeuer<QueueItem<SubscriptionItem>> {
        /// <summary>
        /// Names the rotation slots that getNextQueue steps through; only its switch decides the
        /// sequence, not the declaration order.
        /// </summary>
        private enum QueueTypes {
            CommandResponse,
            HighPriority,
            LowPriority,
            EventResponse,
        }

        private readonly Queue<QueueItem<SubscriptionItem>> highPriorityEventQueue = new Queue<QueueItem<SubscriptionItem>>();
        private readonly Queue<QueueItem<SubscriptionItem>> lowPriorityEventQueue = new Queue<QueueItem<SubscriptionItem>>();
        private readonly Queue<QueueItem<SubscriptionItem>> commandResponseQueue = new Queue<QueueItem<SubscriptionItem>>();
        private readonly Queue<QueueItem<SubscriptionItem>> eventResponseQueue = new Queue<QueueItem<SubscriptionItem>>();
        /// <summary>
        /// Retries sit here newest-first, because Requeue adds at the front.
        /// </summary>
        private readonly LinkedList<QueueItem<SubscriptionItem>> reQueue = new LinkedList<QueueItem<SubscriptionItem>>();
        /// <summary>
        /// Filled only by FailAllRequeuedItems and drained from the back by DequeueFromMainQueue.
        /// </summary>
        private readonly LinkedList<QueueItem<SubscriptionItem>> failedItems = new LinkedList<QueueItem<SubscriptionItem>>();
        /// <summary>
        /// The rotation cursor starts at command responses. Every getNextQueue call advances it,
        /// even when the queue it returns is empty. Clear does not reset it.
        /// </summary>
        private QueueTypes nextDequeueQueue = QueueTypes.CommandResponse;

        public PriorityMessageRequeuer() {
        }

        #region methods

        public int RequeueCount {
            get { return this.reQueue.Count; }
        }

        /// <summary>
        /// Failed items count here with the four main queues because DequeueFromMainQueue serves
        /// them; retries are counted apart in RequeueCount.
        /// </summary>
        public int QueueCount {
            get {
                int count = this.highPriorityEventQueue.Count;
                count += this.lowPriorityEventQueue.Count;
                count += this.eventResponseQueue.Count;
                count += this.commandResponseQueue.Count;
                count += this.failedItems.Count;
                return count;
            }
        }

        public int Count {
            get { return RequeueCount + QueueCount; }
        }

        /// <summary>
        /// Retries always come before fresh items; null means every collection was empty.
        /// </summary>
        public QueueItem<SubscriptionItem> Dequeue() {
            QueueItem<SubscriptionItem> item = DequeueFromRetriesQueue();
            if (item == null) {
                // There was nothing in the Retries queue, Dequeue from main queues
                item = DequeueFromMainQueue();
            }
            return item;
        }

        /// <summary>
        /// Failed items are served before any main queue, in the order they were first requeued.
        /// </summary>
        public QueueItem<SubscriptionItem> DequeueFromMainQueue() {
            if ( this.failedItems.Count > 0 ) {
                // lets first empty the failed items
                QueueItem<SubscriptionItem> failedItem = this.failedItems.Last.Value;
                this.failedItems.RemoveLast();
                return failedItem;
            }

            Queue<QueueItem<SubscriptionItem>> q = getNextQueue();
            // Calls getNextQueue at most four times in all, once per main queue, so one pass finds
            // any non-empty queue. An empty event-response queue never holds the cursor, because 0
            // % 5 is 0.
            int i = 0;
            while (q.Count <= 0 ) {
                i += 1;
                if ( i == 4 ) {
                    break;
                }
                q = getNextQueue();
            }

            if ( q.Count > 0 ) {
                QueueItem<SubscriptionItem> item = q.Dequeue();
                return item;
            } else 
                return null;
        }

        /// <summary>
        /// Takes from the back, the item requeued longest ago, so retries are served first in,
        /// first out.
        /// </summary>
        public QueueItem<SubscriptionItem> DequeueFromRetriesQueue() {
            QueueItem<SubscriptionItem> item = null;
            if (this.reQueue.Count > 0) {
                item = this.reQueue.Last.Value;
                this.reQueue.RemoveLast();
            }
            return item;
        }

        /// <summary>
        /// Takes from the front, the most recently requeued item.
        /// </summary>
        public QueueItem<SubscriptionItem> DequeueLastRetry() {
            QueueItem<SubscriptionItem> item = null;
            if (this.reQueue.Count > 0) {
                item = this.reQueue.First.Value;
                this.reQueue.RemoveFirst();
            }
            return item;
        }

        /// <summary>
        /// A null item, or one with null Contents, is dropped silently and Count does not change.
        /// </summary>
        public void Enqueue(QueueItem<SubscriptionItem> item) {
            if (item != null && item.Contents != null) {
                var queue = getQueueForMessage(item.Contents.Message);
                queue.Enqueue(item);
            }
        }

        public void Requeue(QueueItem<SubscriptionItem> item) {
            if (item != null && item.Contents != null) {
                this.reQueue.AddFirst(new LinkedListNode<QueueItem<SubscriptionItem>>(item));
            }
        }

        /// <summary>
        /// Pops the newest retry each time and appends it. Retries A, B, C requeued in that order
        /// become the failed list C, B, A, whose back (A) is served first.
        /// </summary>
        public void FailAllRequeuedItems() {
            QueueItem<SubscriptionItem> item = DequeueLastRetry();
            while (item != null) {
                this.failedItems.AddLast(new LinkedListNode<QueueItem<SubscriptionItem>>(item));
                item = DequeueLastRetry();
            }

        }

        public void Clear() {
            this.reQueue.Clear();
            this.failedItems.Clear();
            this.highPriorityEventQueue.Clear();
            this.lowPriorityEventQueue.Clear();
            this.eventResponseQueue.Clear();
            this.commandResponseQueue.Clear();
        }

        /// <summary>
        /// The array needs room for Count items from arrayIndex. The copy order (retries
        /// newest-first, failed, high, low, event response, command response) is not the order
        /// Dequeue would yield.
        /// </summary>
        public void CopyTo(QueueItem<SubscriptionItem>[] array, int arrayIndex) {
            int index = arrayIndex;
            this.reQueue.CopyTo(array, index);
            index += this.reQueue.Count;
            this.failedItems.CopyTo(array, index);
            index += this.failedItems.Count;
            this.highPriorityEventQueue.CopyTo(array, index);
            index += this.highPriorityEventQueue.Count;
            this.lowPriorityEventQueue.CopyTo(array, index);
            index += this.lowPriorityEventQueue.Count;
            this.eventResponseQueue.CopyTo(array, index);
            index += this.eventResponseQueue.Count;
            this.commandResponseQueue.CopyTo(array, index);
        }

        #endregion

        /// <summary>
        /// Messages that are neither events nor responses, including a null message, go to the
        /// command-response queue.
        /// </summary>
        private Queue<QueueItem<SubscriptionItem>> getQueueForMessage(IMessage message) {
            Queue<QueueItem<SubscriptionItem>> queue = this.commandResponseQueue;
            if (message is IEventMessage) {
                var eventMessage = message as IEventMessage;
                if (eventMessage != null && eventMessage.HighPriority)
                    queue = this.highPriorityEventQueue;
                else
                    queue = this.lowPriorityEventQueue;
            } else if (message is IResponseMessage) {
                // The cast is to the concrete ResponseMessage type. An IResponseMessage of another
                // class fails it and keeps the command-response default.
                var responseMessage = message as ResponseMessage;
                if (responseMessage != null) {
                    if (responseMessage.ResponseToType == MessageType.Event)
                        queue = this.eventResponseQueue;
                    else
                        queue = this.commandResponseQueue;
                }
            } else {
                queue = this.commandResponseQueue;
            }
            return queue;
        }

        private Queue<QueueItem<SubscriptionItem>> getNextQueue() {
            Queue<QueueItem<SubscriptionItem>> queue;
            switch (this.nextDequeueQueue) {
                case QueueTypes.HighPriority:
                    queue = this.highPriorityEventQueue;
                    this.nextDequeueQueue = QueueTypes.LowPriority;
                    break;
                case QueueTypes.LowPriority:
                    queue = this.lowPriorityEventQueue;
                    this.nextDequeueQueue = QueueTypes.EventResponse;
                    break;
                case QueueTypes.EventResponse:
                    queue = this.eventResponseQueue;
                    // The count is read before the caller dequeues, so the cursor keeps returning
                    // event responses until the count it sees is a multiple of five. With 7
                    // queued, calls see 7 and 6 and stay, then see 5 and move on: 3 items are
                    // served in a row and 4 remain.
                    int counted = this.eventResponseQueue.Count;
                    if (counted % 5 != 0)
                        this.nextDequeueQueue = QueueTypes.EventResponse;
                    else
                        this.nextDequeueQueue = QueueTypes.CommandResponse;
                    break;
                case QueueTypes.CommandResponse:
                default:
                    queue = this.commandResponseQueue;
                    this.nextDequeueQueue = QueueTypes.HighPriority;
                    break;
            }
            return queue;
        }
    }
}
