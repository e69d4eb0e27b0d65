using System;
using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus
{
    /// <summary>
    /// The message bus as its publishers and subscribers use it, in the process that runs it
    /// (EventServiceImplementer) or through its WCF endpoint (EventServiceClientProxy).
    /// </summary>
    public interface IEventService : IDisposable
    {
        void RegisterPublisher(PublisherInfo publisher);

        void UnregisterPublisher(string publisherUId);

        bool IsSubscribed(string subscriberUId);

        ISubscription Subscribe(ISubscriber subscriber, SubscriptionAttributes subscriptionAttributes, bool loadMessages = true);

        ISubscription[] Resubscribe(ISubscriber subscriber, SubscriptionAttributes[] subscriptionAttributesArray, bool loadMessages = true);

        void UnsubscribeFromSetOfSubscriptions(string subscriberUId, ISubscription[] subscriptions);

        void Unsubscribe(string subscriberUId);

        void UnsubscribePermanentSubscriber(string subscriberUId);

        void EmptySubscriberQueues(string subscriberUId);

        void Notify(string publisherUId, IMessage message);

        void NotifyAlveVikChange(object state);

        bool PingMessageBus();

        long GetLastProcessMessageId(string subscriberUId);

        void SetLastProcessMessage(string subscriberUId, long messageUId);
    }
}
