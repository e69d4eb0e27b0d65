namespace Solrovia.Emcs.ProtocolService
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Reflection;
    using System.Threading;

    using Solrovia.Classes;
    using Solrovia.Diagnostics;
    using Solrovia.Emcs.Configuration;
    using Solrovia.Emcs.MessageBus;
    using Solrovia.Emcs.ProtocolService.Contracts;
    using Solrovia.Exceptions;
    using Solrovia.Messaging;
    using Solrovia.Threading;

    /// <summary>
    /// Base class for any OutboundProcessors
    /// This class is used by outbound processors like alarm, status, link processors for message
    /// generation and sending.
    /// </summary>
    internal abstract class OutboundProcessorBase : IProcessor, IMessageSender, IDisposable
    {
        /// <summary>
        /// This runs in the static initializer, so DeclaringType is always OutboundProcessorBase.
        /// Derived processors log under this type's logger.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

        private readonly IMessageSender messageSender;

        private readonly SubscriberProxy subscriber;

        /// Indicates if shared connection is enabled
        protected readonly bool isSharedConnection = false;

        /// <summary>
        /// Subscriber for Shared subscriptions
        /// </summary>
        private readonly SubscriberProxy sharedSubscriber;

        /// <summary>
        /// Lock to ensure only one subscription is serviced at a time. Because we are using a
        /// pooled thread approach, the multiple methods may be used to do subscription changes,
        /// in error cases as well.
        /// </summary>
        private readonly ReaderWriterLockSlim subscriptionLock = new ReaderWriterLockSlim();

        /// <summary>
        /// Indicates if this service is active
        /// </summary>
        protected bool isActiveConnection = false;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutboundProcessorBase"/> class.
        /// </summary>
        /// <param name="uniqueId">The unique identifier.</param>
        /// <param name="isPersistent">if set to <c>true</c> [is persistent].</param>
        /// <param name="bus">The bus.</param>
        /// <param name="messageSender">The message sender.</param>
        /// <param name="queueConfiguration">The queue configuration.</param>
        /// <param name="consumerAddress">The consumer address.</param>
        protected OutboundProcessorBase(string uniqueId, bool isPersistent, IEventService bus, IMessageSender messageSender, QueueSettings queueConfiguration, LogicalAddress consumerAddress, string sharedUniqueId = "")
        {
            this.IsPersistent = isPersistent;

            this.subscriber = new SubscriberProxy(uniqueId, bus, this, queueConfiguration, consumerAddress);

            // isSharedConnection is true and sharedSubscriber is non-null only when a non-empty
            // sharedUniqueId is passed. Both subscribers share the bus, queue settings, consumer
            // address and this instance as handler.
            if (!string.IsNullOrEmpty(sharedUniqueId))
            {
                this.isSharedConnection = true;
                this.sharedSubscriber = new SubscriberProxy(sharedUniqueId, bus, this, queueConfiguration, consumerAddress);
            }

            this.messageSender = messageSender;
        }

        /// <summary>
        /// Gets or sets a value indicating whether subscriptions are persistent.
        /// </summary>
        /// <value>
        ///   <c>true</c> if subscriptions are persistent; otherwise, <c>false</c>.
        /// </value>
        internal bool IsPersistent { get; set; }

        /// <summary>
        /// Gets the subscriber.
        /// </summary>
        /// <value>
        /// The subscriber.
        /// </value>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Used by unit tests.")]
        internal SubscriberProxy Subscriber
        {
            get
            {
                return this.subscriber;
            }
        }

        /// <summary>
        /// Gets the shared subscriber.
        /// </summary>
        /// <value>
        /// The subscriber.
        /// </value>
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Used by unit tests.")]
        internal SubscriberProxy SharedSubscriber
        {
            get
            {
                return this.sharedSubscriber;
            }
        }

        #region IProcessor Members

        /// <summary>
        /// Start processing messages
        /// </summary>
        public void StartProcessing()
        {
            try
            {
                log.Info("OutboundProcessor starting");

                // ChangeSubscription, reached through Subscribe below, does not take this lock
                // itself, so it runs while the write lock is held here. The lock uses the default
                // no-recursion policy, so adding EnterWriteLock or EnterReadLock inside that path
                // would throw LockRecursionException.
                this.subscriptionLock.EnterWriteLock();
                this.subscriber.StartProcessing();

                if (this.sharedSubscriber != null)
                {
                    this.sharedSubscriber.StartProcessing();
                }

                this.Subscribe();
            }
            catch (SolroviaException ex)
            {
                // Only SolroviaException is logged and swallowed. Any other exception propagates
                // after the finally block releases the lock.
                log.Error("OutboundProcessor starting error : ", ex);
            }
            finally
            {
                this.subscriptionLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Stop processing messages
        /// </summary>
        public void StopProcessing()
        {
            try
            {
                log.Info("OutboundProcessor stopping");

                this.subscriptionLock.EnterWriteLock();
                // The primary subscriber is stopped before the shared one. The shared step is
                // skipped when no shared subscriber exists.
                this.subscriber.StopProcessing();
                if (this.sharedSubscriber != null)
                    this.sharedSubscriber.StopProcessing();
            }
            catch (SolroviaException ex)
            {
                log.Error("OutboundProcessor stopping error : ", ex);
            }
            finally
            {
                this.subscriptionLock.ExitWriteLock();
            }
        }

        #endregion

        /// <summary>
        /// Determines the subscriptions.
        /// </summary>
        /// <returns></returns>
        internal abstract ICollection<SubscriptionAttributes> DetermineSubscriptions();

        /// <summary>
        /// Determines the shared subscriptions.
        /// </summary>
        /// <returns></returns>
        internal abstract ICollection<SubscriptionAttributes> DetermineSharedSubscriptions();

        /// <summary>
        /// Determines the logical address.
        /// </summary>
        /// <returns>The logical address.</returns>
        internal abstract LogicalAddress DetermineLogicalAddress();

        #region public methods

        /// <summary>
        /// Subscribes to the subscriptions determined by the processor.
        /// </summary>
        public void Subscribe()
        {
            this.ChangeSubscription();
        }

        /// <summary>
        /// Change subscription
        /// </summary>
        public void ChangeSubscription()
        {
            ICollection<SubscriptionAttributes> subscriptions = this.DetermineSubscriptions();

            if (log.IsDebugEnabled)
            {
                foreach (SubscriptionAttributes subscription in subscriptions)
                {
                    log.Debug(() => String.Format("Subscribing : {0}(Controllers : {1})", subscription.FirstSubscriptionAttribute, subscription.SecondSubscriptionAttribute));
                }
            }

            this.ChangeSubscription(subscriptions);

            var sharedSubscriptions = this.DetermineSharedSubscriptions();
            // Shared subscriptions may be null. The null check here only guards the logging, and
            // ChangeSharedSubscription handles null itself.
            if (log.IsDebugEnabled && sharedSubscriptions != null)
            {
                foreach (SubscriptionAttributes subscription in sharedSubscriptions)
                {
                    log.Debug(() => String.Format("Shared Subscribing : {0}(Controllers : {1})", subscription.FirstSubscriptionAttribute, subscription.SecondSubscriptionAttribute));
                }
            }

            this.ChangeSharedSubscription(sharedSubscriptions);
        }
        
        /// <summary>
        /// Clears subscriptions.
        /// </summary>
        protected virtual void Unsubscribe(bool disposing)
        {
            // The shared subscriber, when present, is cleared before the primary one.
            if (this.sharedSubscriber != null)
                this.sharedSubscriber.Unsubscribe();
            this.subscriber.Unsubscribe();
        }

        /// <summary>
        /// Changes the subscription.
        /// </summary>
        /// <param name="subscriptionDetails">The subscription details.</param>
        protected void ChangeSubscription(ICollection<SubscriptionAttributes> subscriptionDetails)
        {
            // A null collection leaves the subscriber untouched. An empty collection still goes
            // through, setting an empty desired set and calling ResubscribeAll with zero entries.
            // The shared path below does not do this.
            if (subscriptionDetails == null)
                return;

            SubscriptionAttributes[] subscriptionArray = new SubscriptionAttributes[subscriptionDetails.Count];
            int index = 0;
            foreach (SubscriptionAttributes subscription in subscriptionDetails)
            {
                subscriptionArray[index] = subscription;
                index++;
            }

            this.subscriber.DesiredSubscriptions = subscriptionArray;
            // The address returned by DetermineLogicalAddress replaces the consumerAddress given
            // to the constructor. It is set before resubscribing, so the new subscriptions are
            // made with it.
            this.subscriber.ConsumerAddress = this.DetermineLogicalAddress();

            // ResubscribeAll receives new SubscriptionAttributes instances, while
            // DesiredSubscriptions holds the caller's originals. The Ranges list inside each copy
            // is the same list reference, not a duplicate.
            var clonedList = subscriptionDetails.Select(createCopyOfSubscriptionAttributes).ToArray();
            this.subscriber.ResubscribeAll(clonedList, this.IsPersistent);
        }

        /// <summary>
        /// Change the subscription to shared topic
        /// </summary>
        /// <param name="sharedSubscriptionDetails">shared subscription list</param>
        protected void ChangeSharedSubscription(ICollection<SubscriptionAttributes> sharedSubscriptionDetails)
        {
            // The method returns early when there is no shared subscriber (the sharedUniqueId was
            // null or empty), and also for a null or empty list. In those cases the shared
            // subscriber's state is left as it was: its id is the sub-system tag, which a passive
            // consumer shares with the active one.
            if (this.sharedSubscriber == null || sharedSubscriptionDetails == null || sharedSubscriptionDetails.Count == 0)
                return;
            
            SubscriptionAttributes[] subscriptionArray = new SubscriptionAttributes[sharedSubscriptionDetails.Count];
            int index = 0;
            foreach (SubscriptionAttributes subscription in sharedSubscriptionDetails)
            {
                subscriptionArray[index] = subscription;
                index++;
            }

            // The desired set and the consumer address are assigned before subscribing, in the
            // same order as the primary path.
            this.sharedSubscriber.DesiredSubscriptions = subscriptionArray;
            this.sharedSubscriber.ConsumerAddress = this.DetermineLogicalAddress();

            // As in the primary path, ResubscribeAll replaces the whole shared set.
            var clonedList = sharedSubscriptionDetails.Select(createCopyOfSubscriptionAttributes).ToArray();
            this.sharedSubscriber.ResubscribeAll(clonedList, this.IsPersistent);
        }

        #endregion

        /// <summary>
        /// Creates a copy of the subscription attributes.
        /// </summary>
        /// <param name="subscriptionData">The subscription attributes to copy.</param>
        /// <returns>The copied subscription attributes.</returns>
        private static SubscriptionAttributes createCopyOfSubscriptionAttributes(SubscriptionAttributes subscriptionData)
        {
            string firstAttribute = null;
            string secondAttribute = null;
            string thirdAttribute = null;
            IList<Range> ranges = null;
            string sitesFilter = null;

            if (subscriptionData.FirstSubscriptionAttribute != null)
            {
                firstAttribute = subscriptionData.FirstSubscriptionAttribute.StringValue;
            }

            if (subscriptionData.SecondSubscriptionAttribute != null)
            {
                secondAttribute = subscriptionData.SecondSubscriptionAttribute.StringValue;
                ranges = subscriptionData.SecondSubscriptionAttribute.Ranges;
                sitesFilter = subscriptionData.SecondSubscriptionAttribute.SitesSubscription.StringValue;
            }

            if (subscriptionData.NegativeSubscriptionAttribute != null)
            {
                thirdAttribute = subscriptionData.NegativeSubscriptionAttribute.StringValue;
            }

            // The constructor order is name, first, second, ranges, sites filter, then the
            // negative attribute as the last argument. Any attribute that is null in the source
            // stays null in the copy.
            SubscriptionAttributes newList = new SubscriptionAttributes(subscriptionData.Name, firstAttribute, secondAttribute, ranges, sitesFilter, thirdAttribute);
            return newList;
        }

        /// <summary>
        /// Sends the specified outbound message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="morePending">if set to <c>true</c> [more pending].</param>
        public virtual UpdateResult Send(OutgoingMessage message, bool morePending)
        {
            // A null message fails without reaching the sender.
            if (message == null)
            {
                return UpdateResult.Failed;
            }

            UpdateResult result = UpdateResult.Success;

            // When no sender was supplied, every non-null message reports Success without being
            // sent anywhere.
            if (this.messageSender != null)
            {
                result = this.messageSender.Send(message, morePending);
                if (result == UpdateResult.Failed)
                {
                    if (log.IsInfoEnabled)
                        log.Info("Send Failure : " + message.Message.Topic);

                    // Counted only for Failed results, whether or not Info logging is enabled.
                    ProtocolPerformanceCategory.Instance.Increment("#OutgoingSendFails", PerfCounterInstanceType.AggregateAndNamedInstance);
                }
            }

            return result;
            }

        #region IDisposable members

        /// <summary>
        /// Dispose managed resources.
        /// </summary>
        /// <param name="disposing">true to dispose of managed resources</param>
        protected virtual void Dispose(bool disposing)
        {
            try
        {
                if (disposing)
                {
                    // StopProcessing needs the lock, so it must run before the lock is disposed.
                    // Reversing these two calls would make StopProcessing throw
                    // ObjectDisposedException.
                    this.StopProcessing();
                    this.subscriptionLock.Dispose();
                }
            }
            catch (Exception ex)
            {
                log.Error("OutboundProcessorBase Dispose exception : ", ex);
            }
        }

        /// <summary>
        /// Releases managed resources.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Finalizer; alerts when the object was not disposed while a debugger is attached.
        /// </summary>
        ~OutboundProcessorBase()
        {
            // With disposing false nothing is released, so the finalizer only raises the alert.
            this.Dispose(false);
            DebuggingAsserter<OutboundProcessorBase>.DisplayAlertIfDebuggee(this);
        }
        #endregion

    }
}
