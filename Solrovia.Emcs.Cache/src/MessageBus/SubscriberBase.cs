using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus
{
    /// <summary>
    /// Base of a message bus subscriber that keeps its bus settings (id, queue size and
    /// thresholds, criticality, tag) in properties its derived class sets; the derived class
    /// handles the messages in Update.
    /// </summary>
    public abstract class SubscriberBase : ISubscriber
    {
        protected SubscriberBase(LogicalAddress consumerAddress)
        {
            ConsumerAddress = consumerAddress;
        }

        public string SubscriberUId { get; protected set; }

        public CriticalLevel CriticalityLevel { get; protected set; }

        public string SubscriberAddress { get; protected set; }

        public int QueueSize { get; protected set; }

        public int UpperQueueThreshold { get; protected set; }

        public int LowerQueueThreshold { get; protected set; }

        public string SubsystemTag { get; protected set; }

        public LogicalAddress ConsumerAddress { get; protected set; }

        public abstract UpdateResult Update(long messageUId, IMessage message, string[] subscriptionAttributeNames);
    }
}
