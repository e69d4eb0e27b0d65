/*
 * Event data for a full subscriber queue: the subscriber id, the consumer's logical address, a
 * criticality level, and the Restore and CheckXoff flags. All five values are set by the
 * constructor and have private setters, so handlers cannot change them.
 */
using System;
using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus
{
    public class SubscriberQueueFullEventArgs : EventArgs
    {
        public SubscriberQueueFullEventArgs(string subscriberUId, LogicalAddress consumerAddress, CriticalLevel criticalityLevel, bool restore, bool checkXoff)
        {
            this.SubscriberUId = subscriberUId;
            this.ConsumerAddress = consumerAddress;
            this.CriticalityLevel = criticalityLevel;
            this.Restore = restore;
            this.CheckXoff = checkXoff;
        }

        public string SubscriberUId { get; private set; }
        public LogicalAddress ConsumerAddress { get; private set; }
        public CriticalLevel CriticalityLevel { get; private set; }
        public bool Restore { get; private set; }
        public bool CheckXoff { get; private set; }
    }
}
