/*
 * Mutable, binary-serialisable description of a subscriber: identity, criticality, address, queue
 * size and thresholds, subsystem tag and consumer address. It can be filled from an ISubscriber,
 * from explicit values, or copied from another instance. The parameterless constructor leaves
 * every property at its default value.
 */
using System;
using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus
{
    [CLSCompliant(false)]
    [Serializable]
    public class SubscriberInfo
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SubscriberInfo"/> class for serialization.
        /// </summary>
        public SubscriberInfo()
        {
        }

        /// <summary>
        /// Copies the subscriber's current values once, so later changes on the subscriber are not
        /// reflected here.
        /// </summary>
        public SubscriberInfo(ISubscriber subscriber)
        {
            SubscriberUId = subscriber.SubscriberUId;
            CriticalityLevel = subscriber.CriticalityLevel;
            SubscriberAddress = subscriber.SubscriberAddress;
            QueueSize = subscriber.QueueSize;
            UpperQueueThreshold = subscriber.UpperQueueThreshold;
            LowerQueueThreshold = subscriber.LowerQueueThreshold;
            SubsystemTag = subscriber.SubsystemTag;
            ConsumerAddress = subscriber.ConsumerAddress;
        }

        public SubscriberInfo(string subscriberUId, CriticalLevel criticalityLevel, string subscriberAddress,
            int queueSize, int upperQueueThreshold, int lowerQueueThreshold, string subsystemTag, LogicalAddress consumerAddress)
        {
            SubscriberUId = subscriberUId;
            CriticalityLevel = criticalityLevel;
            SubscriberAddress = subscriberAddress;
            QueueSize = queueSize;
            UpperQueueThreshold = upperQueueThreshold;
            LowerQueueThreshold = lowerQueueThreshold;
            SubsystemTag = subsystemTag;
            ConsumerAddress = consumerAddress;
        }

        /// <summary>
        /// Copies each property value, so assigning a property on either object afterwards does not
        /// affect the other.
        /// </summary>
        public SubscriberInfo(SubscriberInfo other)
        {
            SubscriberUId = other.SubscriberUId;
            CriticalityLevel = other.CriticalityLevel;
            SubscriberAddress = other.SubscriberAddress;
            QueueSize = other.QueueSize;
            UpperQueueThreshold = other.UpperQueueThreshold;
            LowerQueueThreshold = other.LowerQueueThreshold;
            SubsystemTag = other.SubsystemTag;
            ConsumerAddress = other.ConsumerAddress;
        }

        public string SubscriberUId { get; set; }
        public CriticalLevel CriticalityLevel { get; set; }
        public string SubscriberAddress { get; set; }
        public int QueueSize { get; set; }
        public int UpperQueueThreshold { get; set; }
        public int LowerQueueThreshold { get; set; }
        public string SubsystemTag { get; set; }
        public LogicalAddress ConsumerAddress { get; set; }

        /// <summary>
        /// A null or empty SubscriberAddress marks the subscription as local, and any non-empty
        /// address marks it as not local.
        /// </summary>
        public bool IsLocalSubscription()
        {
            return string.IsNullOrEmpty(SubscriberAddress);
        }
    }
}
