using System;
using System.Collections.Generic;
using System.ServiceModel;
using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus.Wcf
{
    /// <summary>
    /// The message bus endpoint for remote subscribers (WcfObserverHost): the operations that
    /// register the caller's callback channel. Subscriptions and messages travel binary serialized,
    /// messages ASN.1 encoded.
    /// </summary>
    [ServiceContract(CallbackContract = typeof(IWcfObserverCallback))]
    public interface IWcfObserverInternal
    {
        [OperationContract]
        byte[] Subscribe(byte[] subscribePayloadAsBytes, bool loadMessages);

        [OperationContract]
        byte[] ResubscribeSingleSubscriber(byte[] subscribePayloadAsBytes, bool loadMessages);

        [OperationContract]
        void Notify(string publisherUId, byte[] messageAsBytes);

        [OperationContract]
        byte[] ResubscribeMultipleSubscribers(byte[] payloadAsBytes);

        [OperationContract]
        void NotifyClientCallbackChanged(string componentAddress);
    }

    /// <summary>The message bus endpoint for remote subscribers: the operations without a callback.</summary>
    [ServiceContract]
    public interface IWcfObserverInternal2
    {
        [OperationContract]
        void Unsubscribe(string subscriberUId);

        [OperationContract]
        bool UnsubscribeAll(string[] subscriberUIds);

        [OperationContract]
        void UnsubscribePermanentSubscriber(string subscriberUId);

        [OperationContract]
        void UnsubscribeFromSetOfSubscriptions(string subscriberUId, byte[] subscriptionsAsBytes);

        [OperationContract]
        void EmptySubscriberQueues(string subscriberUId);

        [OperationContract]
        bool IsSubscribed(string subscriberUId);

        [OperationContract]
        void RegisterPublisher(PublisherInfo publisherInfo);

        [OperationContract]
        void UnregisterPublisher(string publisherUId);

        [OperationContract]
        long GetLastProcessMessageId(string subscriberUId);

        [OperationContract]
        void SetLastProcessMessage(string subscriberUId, long messageUId);
    }

    /// <summary>How the message bus hands a message to a remote subscriber; the answer is an UpdateResult number.</summary>
    public interface IWcfObserverCallback
    {
        [OperationContract]
        int Update(string subscriberUId, long messageUId, byte[] messageAsBytes, string[] subscriptionAttributeNames);
    }

    /// <summary>The client side of the remote subscriber endpoint (WcfObserverClient).</summary>
    public interface IWcfObserver : IDisposable
    {
        ISubscription Subscribe(ISubscriber subscriber, SubscriptionAttributes subscriptionAttributes, bool loadMessages);

        ISubscription[] ResubscribeSingleSubscriber(ISubscriber subscriber, SubscriptionAttributes[] subscriptionAttributesArray, bool loadMessages);

        void Unsubscribe(string subscriberUId);

        bool UnsubscribeAll(string[] subscriberUIds);

        void UnsubscribePermanentSubscriber(string subscriberUId);

        void UnsubscribeFromSetOfSubscriptions(string subscriberUId, ISubscription[] subscriptions);

        void EmptySubscriberQueues(string subscriberUId);

        bool IsSubscribed(string subscriberUId);

        bool Notify(string publisherUId, IMessage message);

        void RegisterPublisher(PublisherInfo publisherInfo);

        void UnregisterPublisher(string publisherUId);

        long GetLastProcessMessageId(string subscriberUId);

        void SetLastProcessMessage(string subscriberUId, long messageUId);
    }

    /// <summary>Subscribes again, in one call, every subscription a client holds (after it moved to another message bus).</summary>
    public interface IWcfObserverClientResubscriber
    {
        ISubscription[] ResubscribeMultipleSubscribers(IList<Tuple<ISubscriber, SubscriptionAttributes>> subscriptionInfos, IList<PublisherInfo> publishers);
    }
}
