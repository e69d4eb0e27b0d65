using System;
using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus
{
    /// <summary>
    /// Base of a component that both publishes on the message bus and subscribes to it in this
    /// process (e.g. the rules engine): it carries the subscriber's queue settings and ids and the
    /// publisher's id, and leaves delivery (<see cref="Update"/>) and sending (<see cref="Notify"/>)
    /// to the derived class.
    /// </summary>
    [CLSCompliant(false)]
    [Serializable]
    public abstract class PublishSubscribeBase : ISubscriber, IPublisher
    {
        protected PublishSubscribeBase(LogicalAddress address)
        {
            Address = address;
            PublisherName = GetType().Name;
        }

        /// <summary>Gets the bus address the component publishes from.</summary>
        public LogicalAddress Address { get; private set; }

        public string SubscriberUId { get; set; }

        public string PublisherUId { get; set; }

        public string PublisherName { get; set; }

        public CriticalLevel CriticalityLevel { get; set; }

        /// <summary>Gets or sets the remote address; null for a subscriber in this process.</summary>
        public string SubscriberAddress { get; set; }

        public int QueueSize { get; set; }

        public int UpperQueueThreshold { get; set; }

        public int LowerQueueThreshold { get; set; }

        public string SubsystemTag { get; set; }

        public LogicalAddress ConsumerAddress { get; set; }

        public abstract void Notify(IMessage message);

        public abstract UpdateResult Update(long messageUId, IMessage message, string[] subscriptionAttributeNames);
    }
}
