/*
 * Connects the rules engine to an event service: it registers as a publisher, keeps one
 * subscription per entry in Subscriptions, and publishes outgoing messages under its own
 * PublisherUId. Start does the setup in order: it reads queue settings from MessageBusSection,
 * registers the publisher, hooks the subscription-update handler, initializes the base,
 * subscribes, and then asks each protocol service for hardware status. The update handler and
 * Start share subscriptionList, which maps each subscription key to the live subscription. Stop
 * undoes this setup, and after disposal Notify drops messages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.MessageBus.Configuration;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Server.Configuration;

namespace Solrovia.Emcs.RulesEngine
{
    public sealed class RulesEngineService : RulesEngineBase, IMessageReceiver, ISubService
    {
        /// <summary>
        /// Keyed by the keys of Subscriptions. It holds only subscriptions that the service
        /// returned as non-null, so a key whose Subscribe call failed is absent and gets retried on
        /// the next update.
        /// </summary>
        [NonSerialized]
        private readonly Dictionary<string, ISubscription> subscriptionList;

        [NonSerialized]
        private readonly EventServiceImplementer service;

        [NonSerialized]
        private readonly IEnumerable<LogicalAddress> protocolServices;

        /// <summary>
        /// Stays 0 until Dispose(true) sets it to 1. It is read and written through Interlocked so
        /// that a Notify call on another thread sees the change.
        /// </summary>
        [NonSerialized]
        private long disposed;

        /// <summary>
        /// SubscriberUId is the same text for every instance, while PublisherUId is a new GUID per
        /// instance. Stop uses both to unsubscribe and unregister.
        /// </summary>
        public RulesEngineService(EventServiceImplementer eventServiceImplementer, ICollection<IRule> rules, IEnumerable<LogicalAddress> protocolServices)
            : base(rules)
        {
            this.subscriptionList = new Dictionary<string, ISubscription>();
            this.service = eventServiceImplementer;
            this.SetReceiver(this);
            this.SubscriberUId = "RulesEngine";
            this.PublisherUId = Guid.NewGuid().ToString();
            this.protocolServices = protocolServices;
        }

        private bool IsDisposed => Interlocked.Read(ref this.disposed) != 0;

        #region Private Methods

        /// <summary>
        /// For each key, compares freshly built attributes with those of the current subscription
        /// and resubscribes only when they differ. Keys not yet in the map are subscribed as new.
        /// </summary>
        private void RulesEngineService_OnSubscriptionsUpdated(object sender, EventArgs e)
        {
            var subscriptions = this.Subscriptions;
            if (subscriptions == null)
            {
                return;
            }

            foreach (var subInfo in subscriptions)
            {
                ISubscription existingSubscription = null;
                if (this.subscriptionList.TryGetValue(subInfo.Key, out existingSubscription))
                {
                    var newSubAttr = new SubscriptionAttributes(subInfo.Key, subInfo.Value, null, null, null);

                    // The new subscription is made before the old one is removed. If Subscribe
                    // returns null, the key is dropped from the map, so the next update treats it
                    // as new and tries again.
                    if (!newSubAttr.Equals(existingSubscription.SubscriptionAttributes)) //not equal - resubscribe
                    {
                        var newSubscription = this.service.Subscribe(this, newSubAttr, true);
                        this.service.UnsubscribeFromSetOfSubscriptions(this.SubscriberUId, new[] { existingSubscription });

                        if (newSubscription != null)
                        {
                            this.subscriptionList[subInfo.Key] = newSubscription;
                        }
                        else
                        {
                            this.subscriptionList.Remove(subInfo.Key);
                        }
                    }
                }
                else
                {
                    var newSub = this.service.Subscribe(this, new SubscriptionAttributes(subInfo.Key, subInfo.Value, null, null, null), true);
                    if (newSub != null)
                    {
                        this.subscriptionList.Add(subInfo.Key, newSub);
                    }
                }
            }
        }

        /// <summary>
        /// Sends one BaseStationHardwareStatusCommand to each protocol service address, with this
        /// system's EmcsServer address as the source. Any exception is logged and swallowed, so
        /// Start still completes, but the addresses after the failing one get no request.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void requestCommunicationHardwareStatus()
        {
            try
            {
                if (this.protocolServices != null)
                {
                    foreach (var loa in this.protocolServices)
                    {
                        //Send a request for communication hardware status to the protocol services
                        var bshSr = new BaseStationHardwareStatusCommand(new LogicalAddress(ComponentIdentification.Current.SystemId, NodeType.EmcsServer), loa, new TimeSpan(0, 1, 0));
                        this.Notify(bshSr);
                    }
                }
            }
            catch (Exception e)
            {
                RulesEngineBase.Log.Error("Failed to request communication hardware status from the protocol services.", e);
            }
        }

        #endregion

        #region IRulesEngineService Implementation

        public void Start()
        {
            // Queue limits and message level come from configuration and are set before the
            // publisher is registered.
            this.QueueSize = MessageBusSection.Current.MessageQueueSize;
            this.UpperQueueThreshold = MessageBusSection.Current.MessageUpperQueueThreshold;
            this.LowerQueueThreshold = MessageBusSection.Current.MessageLowerQueueThreshold;
            this.CriticalityLevel = MessageBusSection.Current.MessageBusMessageLevel;

            this.service.RegisterPublisher(new PublisherInfo(this));
            // The handler is attached before Initialize, so a subscription update raised during
            // initialization is already handled.
            this.OnSubscriptionsUpdated += this.RulesEngineService_OnSubscriptionsUpdated;

            this.Initialize();

            var subscriptions = this.Subscriptions;
            if (subscriptions != null)
            {
                foreach (var subInfo in subscriptions)
                {
                    // Skips keys that the update handler has already subscribed, so a key is not
                    // added twice; Dictionary.Add would throw on a duplicate.
                    if (this.subscriptionList.ContainsKey(subInfo.Key))
                    {
                        continue;
                    }

                    var newSub = this.service.Subscribe(this, new SubscriptionAttributes(subInfo.Key, subInfo.Value, null, null, null), true);
                    if (newSub != null)
                    {
                        this.subscriptionList.Add(subInfo.Key, newSub);
                    }
                }
            }

            // Called last, once subscriptions are in place. Its errors are caught inside and never
            // fail Start.
            this.requestCommunicationHardwareStatus();
        }

        public void Stop()
        {
            // Detached first so that no update can resubscribe while the service is shutting down.
            this.OnSubscriptionsUpdated -= this.RulesEngineService_OnSubscriptionsUpdated;

            this.Shutdown();

            // The local map is only cleared. One Unsubscribe call by SubscriberUId then removes
            // every subscription this receiver holds at the service.
            this.subscriptionList.Clear();
            this.service.Unsubscribe(this.SubscriberUId);
            this.service.UnregisterPublisher(this.PublisherUId);
        }

        /// <summary>
        /// Publishes through the event service under this instance's PublisherUId. After disposal
        /// the message is silently dropped.
        /// </summary>
        public override void Notify(IMessage message)
        {
            if (this.IsDisposed)
            {
                return;
            }

            this.service.Notify(this.PublisherUId, message);
        }

        #endregion

        #region ISubService Implementation
        public IEventService Service => this.service;

        /// <summary>
        /// The base is disposed first. The flag is set only when disposing is true, and
        /// CompareExchange means a second call finds it already at 1.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                if (Interlocked.CompareExchange(ref this.disposed, 1, 0) == 1)
                {
                    return;
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~RulesEngineService()
        {
            this.Dispose(false);
            DebuggingAsserter<RulesEngineService>.DisplayAlertIfDebuggee(this);
        }
        #endregion
    }
}
