/*
 * SubscriberQueueSummary records one consumer's address, its criticality and whether its queue is
 * full, and all three can be changed after construction. SubscriberQueueSummaryEventArgs carries a
 * collection of these records together with a ForceEvent flag.
 */
using System;
using System.Collections.Generic;
using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus
{
    public class SubscriberQueueSummary
    {
        public SubscriberQueueSummary(LogicalAddress consumer, CriticalLevel criticality, bool queueFull)
        {
            ConsumerAddress = consumer;
            QueueFull = queueFull;
            Criticality = criticality;
        }

        public LogicalAddress ConsumerAddress { get; set; }
        public CriticalLevel Criticality { get; set; }
        public bool QueueFull { get; set; }
    }

    public class SubscriberQueueSummaryEventArgs : EventArgs
    {
        /// <summary>
        /// The collection is kept as the reference passed in, so later changes made by its creator
        /// show through SubscriberSummary.
        /// </summary>
        private readonly ICollection<SubscriberQueueSummary> subscriberSummary;
        public SubscriberQueueSummaryEventArgs(ICollection<SubscriberQueueSummary> subscriberSummary, bool forceEvent)
        {
            this.subscriberSummary = subscriberSummary;
            this.ForceEvent = forceEvent;
        }
        public ICollection<SubscriberQueueSummary> SubscriberSummary { get { return subscriberSummary; } }
        /// <summary>
        /// Unlike the collection reference, this flag has a public setter, so a handler can change
        /// it after the event is raised.
        /// </summary>
        public bool ForceEvent { get; set; }
    }
}
