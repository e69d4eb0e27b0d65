using System;
using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus
{
    /// <summary>
    /// A subscriber of the message bus, as <see cref="SubscriberInfo"/> copies it.
    /// </summary>
    [CLSCompliant(false)]
    public interface ISubscriber
    {
        string SubscriberUId { get; }
        CriticalLevel CriticalityLevel { get; }
        string SubscriberAddress { get; }
        int QueueSize { get; }
        int UpperQueueThreshold { get; }
        int LowerQueueThreshold { get; }
        string SubsystemTag { get; }
        LogicalAddress ConsumerAddress { get; }

        /// <summary>
        /// Hands the subscriber a message that matched the named subscriptions; the result tells
        /// the bus whether it was delivered.
        /// </summary>
        UpdateResult Update(long messageUId, IMessage message, string[] subscriptionAttributeNames);
    }
}
