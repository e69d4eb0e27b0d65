using System;
using Solrovia.Messaging;

namespace Solrovia.Emcs.MessageBus.Interfaces
{
    /// <summary>The message bus of this process, as its own services use it.</summary>
    public interface IEventServiceImplementer : IEventService
    {
        bool IsPrimaryMessageBus { get; }

        ISubscription Subscribe(SubscriberInfo subscriber, SubscriptionAttributes subscriptionAttributes, bool loadMessages = true);

        void RegisterRemotePublisher(PublisherInfo publisher);
    }

    /// <summary>Where the message bus tells how full its subscribers' queues are.</summary>
    public interface IFlowControlHelper
    {
        event EventHandler<SubscriberQueueFullEventArgs> SubscriberQueueFull;

        event EventHandler<SubscriberQueueSummaryEventArgs> SubscriberQueueSummary;

        /// <summary>Raises SubscriberQueueSummary with the state of every subscriber's queue.</summary>
        void AuditSubscribersState(bool forceEvent);
    }
}
