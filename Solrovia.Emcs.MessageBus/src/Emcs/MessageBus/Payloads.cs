using System;
using System.Linq;

namespace Solrovia.Emcs.MessageBus
{
    /// <summary>A subscriber and the subscriptions it asks for, as a remote client sends them.</summary>
    [Serializable]
    public class SubscribePayload
    {
        public SubscribePayload(SubscriberInfo subscriber, SubscriptionAttributes subscriptionAttributes)
            : this(subscriber, new[] { subscriptionAttributes })
        {
        }

        public SubscribePayload(SubscriberInfo subscriber, SubscriptionAttributes[] subscriptionAttributes)
        {
            Subscriber = subscriber;
            SubscriptionAttributes = subscriptionAttributes.ToArray();
        }

        public SubscriberInfo Subscriber { get; private set; }

        public SubscriptionAttributes[] SubscriptionAttributes { get; private set; }
    }

    /// <summary>The subscriber a remote client unsubscribes.</summary>
    [Serializable]
    public class UnsubscribePayload
    {
        public UnsubscribePayload(string subscriberUId)
        {
            SubscriberUId = subscriberUId;
        }

        public string SubscriberUId { get; private set; }
    }

    /// <summary>The subscriptions of a subscriber a remote client removes.</summary>
    [Serializable]
    public class UnsubscribeFromSetOfSubscriptionsPayload
    {
        public UnsubscribeFromSetOfSubscriptionsPayload(string subscriberUId, ISubscription[] subscriptions)
        {
            SubscriberUId = subscriberUId;
            Subscriptions = subscriptions;
        }

        public string SubscriberUId { get; private set; }

        public ISubscription[] Subscriptions { get; private set; }
    }

    /// <summary>
    /// What a remote client answers through the callback when it could not hand a message on
    /// (as the UpdateResult numbers the bus reads): SubscriberNotFound drops the message, Failed
    /// has it retried.
    /// </summary>
    public enum UpdateStatus
    {
        SubscriberNotFound = (int)UpdateResult.DiscardRetries,
        Failed = (int)UpdateResult.ExceptionOccurred
    }
}
