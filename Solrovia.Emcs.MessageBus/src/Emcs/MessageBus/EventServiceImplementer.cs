/*
 * Runs an in-process message bus that fans every notified message out to per-subscriber handlers
 * and tracks how far each subscriber has got. Subscriber and publisher handlers live in plain
 * dictionaries guarded by one reader-writer lock: notify and lookups take the reader side, while
 * subscribe, unsubscribe, purges and role changes take the writer side. Each subscriber's last
 * processed message id is kept in the sentinels, which a 1.5 second timer persists through the
 * message logger, and backlog loading resumes from those ids. A FailoverManager heartbeat decides
 * whether this instance is primary or standby, and the bus announces each change with server
 * events sent through a lazily created local publisher. Start must run before subscribing,
 * registering or notifying (those paths call it themselves if needed); Stop and Dispose tear
 * everything down in reverse.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Timers;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.MessageBus.Configuration;
using Solrovia.Emcs.MessageBus.Interfaces;
using Solrovia.Emcs.MessageBus.Monitor;
using Solrovia.Emcs.MessageBus.Runtime;
using Solrovia.Emcs.MessageLogger;
using Solrovia.Execution;
using Solrovia.Exceptions;
using Solrovia.Licensing;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.ResourceManagement;
using Solrovia.Server;
using Solrovia.Server.Configuration;
using Solrovia.Threading;
using Solrovia.Threading.Collections;
using CauseType = Solrovia.Messaging.Enums.CauseType;
using Timer = System.Timers.Timer;

namespace Solrovia.Emcs.MessageBus
{
    /// <summary>
    /// One instance serves as the event service, as the configuration reader for its own
    /// FailoverManager (the constructor passes this), and as the flow control helper.
    /// </summary>
    public sealed class EventServiceImplementer : IEventService, IDisposable, IEventServiceImplementer, IFailoverConfigurationReader, IFlowControlHelper
    {
	   /// <summary>
	   /// Signature of MessagePublished; notify does not raise it directly but hands each message
	   /// to messageQueuer, whose item handler raises it.
	   /// </summary>
	   internal delegate void MessagePublishedDelegate(IMessage message);
        /// <summary>
        /// Size of messageQueuer used when no MessageBusSection is configured; otherwise the
        /// section's SubscriberMessageQueueSize is used.
        /// </summary>
        private const int    DEFAULT_QUEUE_SIZE   = 3000;
        /// <summary>
        /// notify checks this for handlers before enqueueing, so messages notified while nobody
        /// listens never reach the queuer.
        /// </summary>
        internal event MessagePublishedDelegate MessagePublished;

        /// <summary>
        /// Guards only the lazy creation of localPublisher in getLocalPublisher, separately from
        /// rwl; that method takes this lock first and rwl inside it.
        /// </summary>
        private readonly object localPublisherLock = new object();
        /// <summary>
        /// Every acquisition of rwl in this class waits at most this long, here 60 seconds.
        /// </summary>
        private readonly TimeSpan lockTimeout = TimeSpan.FromSeconds(60d);
        /// <summary>
        /// Protects subscriberHandlers, publisherHandlers, initialised and isPrimaryMessagebus for
        /// the reads and writes made under it; it is created before the constructor body runs,
        /// using the static log.
        /// </summary>
        private readonly ReaderWriterLockLogWrapper rwl = new ReaderWriterLockLogWrapper(log);

        private IPublisher localPublisher;
        private MessageBusPerformanceCategory performanceCategory;
        /// <summary>
        /// Becomes 1 when Dispose(true) finishes and is read through Interlocked, so isDisposed
        /// sees the same value on every thread.
        /// </summary>
        private long disposed;
        /// <summary>
        /// Set when the first Restarted server event is sent, by either the election or the standby
        /// path, so later role changes send only the Online event.
        /// </summary>
        private bool restartMessageSent;
        /// <summary>
        /// Start moves it from 0 to 1 with CompareExchange, so a second Start only logs a warning;
        /// Stop moves it back from 1 to 0.
        /// </summary>
        private long started;
        /// <summary>
        /// True only while failoverManager_ServerStandby switches the role under the writer lock;
        /// Notify drops incoming messages for that span.
        /// </summary>
        private bool failingOver;
        /// <summary>
        /// Created by Start once the service has really started, and disposed by Stop or Dispose.
        /// </summary>
        private Timer saveStateTimer;

        /// <summary>
        /// Interval in milliseconds in which the message sentinels are saved to the database. Currently 1.5seconds
        /// </summary>

        private const double SAVE_STATE_INTERVAL = 1500;  // 1.5seconds

        /// <summary>
        /// Set by every notify and cleared on every timer tick; a tick that finds it set skips
        /// saving, so sentinels are written only after a tick interval with no traffic.
        /// </summary>
        private bool notifyOccurred = false;
        /// <summary>
        /// Marks that sentinels changed since the last save; notify and SetLastProcessMessage set
        /// it, and the timer clears it after saving.
        /// </summary>
        private bool stateChanged   = false;
		/// <summary>
		/// Subscribers that came in through the ISubscriber overloads, keyed by SubscriberUId;
		/// removeSubscriberHandler drops the entry together with the handler.
		/// </summary>
		private readonly ConcurrentDictionary<string, ISubscriber> localSubscribers = new ConcurrentDictionary<string, ISubscriber>();

        /// <summary>
        /// Keyed by PublisherUId; a duplicate UId keeps the first handler, because
        /// registerPublisher only adds missing keys.
        /// </summary>
        private readonly IDictionary<string, PublisherHandler>    publisherHandlers;
        /// <summary>
        /// Keyed by SubscriberUId, with one handler per subscriber holding all of that subscriber's
        /// subscriptions.
        /// </summary>
        private readonly IDictionary<string, SubscriberHandler>   subscriberHandlers;
        private readonly object xOffLock = new object();
        /// <summary>
        /// Destinations currently throttled; changed only under xOffLock in XoffSubscription.
        /// </summary>
        private readonly List<LogicalAddress>  xOffConsumers = new List<LogicalAddress>();
        /// <summary>
        /// Null when the constructor got no message logger, which is why most uses check it first.
        /// </summary>
        private readonly MessageSentinels messageSentinels;
        /// <summary>
        /// Created when Start succeeds and disposed by Stop or Dispose.
        /// </summary>
        private ServiceStatusMonitor serviceStatusMonitor;
        private readonly ISqlLogger messageLogger;
        internal int messageGeneratorInt;
        /// <summary>
        /// Set by lazyInitialise under the writer lock and cleared by Dispose; Dispose tears down
        /// the queuer, timer, monitor and counters only while it is true.
        /// </summary>
        private bool initialised;
        private Queuer<IMessage> messageQueuer;
        /// <summary>
        /// Written only under the writer lock; notify counts published messages only while it is
        /// true.
        /// </summary>
        private bool isPrimaryMessagebus;
        /// <summary>
        /// Backing field of IgnoreDataOnStartup.
        /// </summary>
        private bool ignoreDataOnStartup;

        /// <summary>
        /// Wires the logger into Notify, builds sentinels for the logger's server, resolves the
        /// failover priority and creates the FailoverManager in Standby; the heartbeat does not
        /// start until Start.
        /// </summary>
        public EventServiceImplementer(ISqlLogger messageLogger)
        {
            // Allow to be null as is only used for logging messages when playing back
            this.messageLogger = messageLogger;

            if (this.messageLogger != null)
            {
                // Messages the logger raises enter the bus through Notify with an empty publisher
                // UId, taking the same path as live messages.
                this.messageLogger.MessageToPublish += messageLogger_MessageToPublish;
                // Sentinels exist exactly when a logger does, so code behind a messageLogger null
                // check can use messageSentinels.
                messageSentinels = new MessageSentinels(this.messageLogger.ServerUId);
            }

            performanceCategory = new MessageBusPerformanceCategory();

            publisherHandlers    = new Dictionary<string, PublisherHandler>();
            subscriberHandlers   = new Dictionary<string, SubscriberHandler>();

            // Priority and instance description come from the messageBusFailover section unless a
            // dynamic value overrides the priority.
            var failoverSection = SolroviaServerFailoverSection.GetSection("messageBusFailover");
            int priority = 0;
            var priorityStr = DynamicConfiguration.GetConfigurationValue("MessageBusPriority");
            // A dynamic value that parses wins; otherwise the section's priority is used and
            // written back as invariant text. For example, with no stored value and a section
            // priority of 2, the text "2" is stored, and the next construction parses it.
            if (!int.TryParse(priorityStr, out priority))
            {
                priority = failoverSection.Priority;
                DynamicConfiguration.SetConfigurationValue("MessageBusPriority", failoverSection.Priority.ToString(CultureInfo.InvariantCulture));
            }

            // The manager advertises this server's WCF address and port and reads heartbeat timing
            // back through the IFailoverConfigurationReader members below.
            FailoverManager = new FailoverManager(this)
            {
                ServiceType         = "MessageBus",
                ServiceHost         = WcfSection.Current.Server.Address,
                ServicePort         = WcfSection.Current.Server.Port,
                InstanceDescription = failoverSection.InstanceDescription,
                Priority            = priority
            };
            // Every instance begins as Standby; only failoverManager_ServerElected sets
            // isPrimaryMessagebus to true.
            FailoverManager.SetLocalServerStatus(ServerStatus.Standby);
        }

        public EventServiceImplementer()
            : this(null)
        {
            // This constructor is here to work around a failure in DataServiceSuite
            // For some reason the EventService fails to find the appropriate constructor that accepts a parameter.
        }

        private void messageLogger_MessageToPublish(object sender, IMessage e)
        {
            Notify("", e);
        }

        // Lazy initialisation because we're called for DataServiceSuite's EventServiceProxy and don't want to spin off a thread for that.
        private void lazyInitialise()
        {
            // Read outside the lock; only the thread that actually creates the queuer uses the
            // value.
            var queueSize = DEFAULT_QUEUE_SIZE;
            if (MessageBusSection.Current != null)
                queueSize = MessageBusSection.Current.SubscriberMessageQueueSize;

            // Double-checked initialisation: the reader lock keeps the usual already-initialised
            // case from blocking other readers. initialised is tested again after the upgrade
            // because another thread may have initialised it while this one waited for the writer
            // lock.
            rwl.AcquireReaderLock(lockTimeout);
            try
            {
                if (!initialised)
                {
                    var lockCookie = rwl.UpgradeToWriterLock(lockTimeout);
                    try
                    {
                        if (!initialised)
                        {
                            // The queue is bounded by queueSize and built with
                            // QueuerFullBehaviour.ThrowException.
                            messageQueuer = new Queuer<IMessage>(QueuerFullBehaviour.ThrowException, queueSize,
                                                                 ThreadPriority.Normal, "MessageQueuer");
                            // The queuer's item handler raises MessagePublished, decoupling those
                            // listeners from the notifying caller.
                            messageQueuer.OnItemLinedUpEventHandler += messageQueuer_OnItemLinedUpEventHandler;
                        }
                        initialised = true;
                    }
                    finally
                    {
                        // Downgrading hands back the reader lock, so the outer finally's
                        // ReleaseReaderLock matches what is held.
                        rwl.DowngradeFromWriterLock(ref lockCookie);
                    }
                }
            }
            finally
            {
                rwl.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Dispose(false) returns after the disposed check, because all cleanup sits under the
        /// disposing branch.
        /// </summary>
        ~EventServiceImplementer()
        {
            Dispose(false);
            DebuggingAsserter<EventServiceImplementer>.DisplayAlertIfDebuggee(this);
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void Dispose(bool disposing)
        {
            // Later calls return at once; disposed is set only at the end of the disposing path.
            if (Interlocked.Read(ref disposed) == 1) return;

            if (disposing)
            {
                // Stop runs first, so the heartbeat is detached and handlers are purged before the
                // queuer and timer go away.
                if (Interlocked.Read(ref started) != 0)
                {
                    Stop();
                }

                rwl.AcquireReaderLock(lockTimeout);
                try
                {
                    // Everything in this block depends on lazyInitialise having run, and is
                    // skipped otherwise.
                    if (initialised)
                    {
                        rwl.UpgradeToWriterLock(lockTimeout);
                        if (initialised)
                        {
                            if (serviceStatusMonitor != null)
                            {
                                serviceStatusMonitor.Dispose();
                                serviceStatusMonitor = null;
                            }

                            // The handler is detached before the queuer is disposed, so it cannot
                            // raise MessagePublished during teardown.
                            messageQueuer.OnItemLinedUpEventHandler -= messageQueuer_OnItemLinedUpEventHandler;
                            messageQueuer.Dispose();
                            messageQueuer = null;

                            if (saveStateTimer != null)
                            {
                                saveStateTimer.Dispose();
                                saveStateTimer = null;
                            }

                            performanceCategory.Dispose();
                            performanceCategory = null;

                            initialised = false;
                        }
                    }
                }
                finally
                {
                    // Set in finally, so the instance is marked disposed even if part of the
                    // cleanup throws.
                    Interlocked.Exchange(ref disposed, 1);
                    rwl.ReleaseLock();
                }
                // performanceCategory may already be null here; resetPerformanceCounters checks
                // for that and swallows errors.
                resetPerformanceCounters();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool isDisposed
        {
            get { return (Interlocked.Read(ref disposed) != 0); }
        }

        public ServiceInfoManager ServiceInfoManager { get; set; }

        public IFailoverManager FailoverManager { get; private set; }

        internal bool IgnoreDataOnStartup
        {
            get { return ignoreDataOnStartup; }
            set { ignoreDataOnStartup = value; }
        }

        /// <summary>
        /// Returns 0 when there is no manager or the instance is disposed, so subscriptions created
        /// then get id 0.
        /// </summary>
        public long GetNextUniqueIdForCluster()
        {
            if (FailoverManager == null || isDisposed) return 0;
            return FailoverManager.GetNextUniqueIdForCluster();
        }


        /// <summary>
        /// Loads sentinels, optionally resets them, initialises the queuer, and then, only on the
        /// first transition, attaches the failover handlers and starts the heartbeat, monitor and
        /// save timer.
        /// </summary>
        public void Start(bool resetAllSubscribers = false)
        {
            if (isDisposed) return;
            bool failoverManagerStarted = false;

            log.Debug("Starting EventService...");

            // Think we should load the sentinels whenever on start, regardless of the registry setting, since its logging the received messages.
            loadAllProcessedMessages();
            if (messageSentinels != null && resetAllSubscribers)
            {
                // Every subscriber is moved to the logger's last message id and saved at once, so
                // backlog loading afterwards starts after everything already logged.
                messageSentinels.ResetAllSubscribers(messageLogger.GetLastMessageId());
                messageLogger.SaveStateData(messageSentinels.ToString());
            }

            lazyInitialise();

            if (Interlocked.CompareExchange(ref started, 1, 0) == 1)
            {
                log.Warn("Service already started.");
            }
            else
            {
                try
                {
                    // Each start begins as non-primary; the counters and role change only when an
                    // election arrives.
                    setIsPrimaryMessagebus(false);
                    resetPerformanceCounters();

                    FailoverManager.ServerElected += failoverManager_ServerElected;
                    FailoverManager.ServerStandby += this.failoverManager_ServerStandby;
                    FailoverManager.OnHeartbeat   += this.failoverManager_OnHeartbeat;

                    if (log.IsInfoEnabled) log.Info("EventService started ready for heartbeat.");
                    // failoverManagerStarted is set just before StartHeartbeat, so the finally
                    // resets started only if attaching the handlers failed; an exception from
                    // StartHeartbeat itself leaves started at 1.
                    failoverManagerStarted = true;
                    FailoverManager.StartHeartbeat("Message Bus");
                }
                finally
                {
                    if (!failoverManagerStarted)
                        Interlocked.Exchange(ref started, 0);
                }

                // The monitor and timer are created only when the start took effect, so a failed
                // start does not leave a timer saving state.
                if (Interlocked.Read(ref started) != 0)
                {
                    serviceStatusMonitor = new ServiceStatusMonitor(this, ServiceInfoManager);
                    saveStateTimer       = new Timer(SAVE_STATE_INTERVAL);
                    saveStateTimer.Elapsed += onSaveStateTimedEvent;
                    // AutoReset makes the timer fire every 1.5 seconds until it is disposed,
                    // instead of once.
                    saveStateTimer.AutoReset = true;
                    saveStateTimer.Enabled = true;
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void Stop()
        {
            try
            {
                if (isDisposed) return;
                if (log.IsInfoEnabled) log.Info("Stopping EventService...");
                resetPerformanceCounters();

                rwl.AcquireWriterLock(lockTimeout);
                try
                {
                    // If the service was already stopped this only warns; the teardown below still
                    // runs.
                    if (Interlocked.CompareExchange(ref started, 0, 1) == 0)
                        log.Warn("Service already stopped. Must call Start before stopping.");

                    FailoverManager.StopHeartbeat();
                    FailoverManager.ServerElected -= failoverManager_ServerElected;
                    FailoverManager.ServerStandby -= this.failoverManager_ServerStandby;
                    FailoverManager.OnHeartbeat   -= this.failoverManager_OnHeartbeat;
                    // A null address matches every handler.
                    purgeSubscriberHandlers(null);
                    // true removes local publishers as well as remote ones.
                    purgePublishers(true);
                }
                finally
                {
                    rwl.ReleaseWriterLock();
                }

                if (serviceStatusMonitor != null)
                {
                    serviceStatusMonitor.Dispose();
                    serviceStatusMonitor = null;
                }

                if (saveStateTimer != null)
                {
                    saveStateTimer.Dispose();
                    saveStateTimer = null;
                }
                if (log.IsInfoEnabled) log.Info("EventService Stopped");
            }
            catch (Exception ex)
            {
                log.Error("Error Stopping EventServiceImplementer", ex);
            }
        }

        #region EventService members

        /// <summary>
        /// Only publisher handlers created in this process can be unregistered as only they are tracked here.
        /// </summary>
        /// <param name="publisherUId">uid of publisher to unregister</param>
        public void UnregisterPublisher(string publisherUId)
        {
            // NOP - I cannot find any code in Firebird that calls this method
            // Publishers are registered on a whole-system basis, ie once any components publish any message it gets registered.
            // Attempting to unregister it would cause all communication with subscribers to cease - so just ignore the call.
        }

        /// <summary>
        /// Answers from the handler dictionary only; a subscriber whose handler was purged reports
        /// false.
        /// </summary>
        public bool IsSubscribed(string subscriberUId)
        {
            bool isSubscribed = false;
            rwl.AcquireReaderLock(lockTimeout);
            try
            {
                isSubscribed = subscriberHandlers.ContainsKey(subscriberUId);
            }
            finally
            {
                rwl.ReleaseReaderLock();
            }
            return isSubscribed;
        }

        /// <summary>
        /// Records the subscriber for GetLocalSubscriber before subscribing, then raises
        /// SubscriberQueueSummary through AuditSubscribersState.
        /// </summary>
        public ISubscription Subscribe(ISubscriber subscriber, SubscriptionAttributes subscriptionAttributes, bool loadMessages = true)
        {
            localSubscribers[subscriber.SubscriberUId] = subscriber;
            var subscription = subscribe(new SubscriberInfo(subscriber), subscriptionAttributes, true, 0, loadMessages);
            AuditSubscribersState(false);
            return subscription;
        }

        /// <summary>
        /// Unsubscribe removes every existing subscription and may drop the handler and the local
        /// subscriber entry, so the entry is stored again before each attribute set is subscribed
        /// afresh.
        /// </summary>
        public ISubscription[] Resubscribe(ISubscriber subscriber, SubscriptionAttributes[] subscriptionAttributesArray, bool loadMessages = true)
        {
            Unsubscribe(subscriber.SubscriberUId);
            localSubscribers[subscriber.SubscriberUId] = subscriber;
            IList<ISubscription> subscriptions = new List<ISubscription>();
            foreach (var subscriptionAttributes in subscriptionAttributesArray)
                subscriptions.Add(subscribe(new SubscriberInfo(subscriber), subscriptionAttributes, true, 0, loadMessages));
            AuditSubscribersState(false);

            return subscriptions.ToArray();
        }

        /// <summary>
        /// Unlike the ISubscriber overload, this does not record a local subscriber, so
        /// GetLocalSubscriber returns null for it.
        /// </summary>
        public ISubscription Subscribe(SubscriberInfo subscriber, SubscriptionAttributes subscriptionAttributes, bool loadMessages = true)
        {
            var subscription = subscribe(subscriber, subscriptionAttributes, true, 0, loadMessages);
            AuditSubscribersState(false);
            return subscription;
        }

        /// <summary>
        /// Local publishers survive purgePublishers(false); remote ones do not.
        /// </summary>
        public void RegisterPublisher(PublisherInfo publisher)
        {
            registerPublisher(publisher, true);
        }

        public void RegisterRemotePublisher(PublisherInfo publisher)
        {
            registerPublisher(publisher, false);
        }

        /// <summary>
        /// Returns null when there are no sentinels, when the stored id is negative, or when
        /// loading fails (the error is logged). For example, a stored id of 41 loads from 42, and
        /// three rows log as "42-44".
        /// </summary>
        public IList<KeyValuePair<long, IMessage>> GetBacklog(string subscriberUId)
        {
            IList<KeyValuePair<long, IMessage>> messages = null;

            try
            {
                if (messageSentinels != null)
                {
                    var lastProcessedMessageUid = messageSentinels[subscriberUId];
                    // A negative id skips loading and leaves the result null.
                    if(lastProcessedMessageUid >=0)
                    {
                        messages = messageLogger.LoadMessageBacklog(lastProcessedMessageUid + 1);
                        if (messages.Any())
                            log.InfoFormat("{0}: Loaded messages {1}-{2}", subscriberUId, lastProcessedMessageUid + 1, lastProcessedMessageUid + messages.Count);
                    }
                    
                }
            }
            catch (Exception ex)
            {
                log.Error(string.Format("Error loading message for {0}", subscriberUId), ex);
            }
            return messages;
        }

        /// <summary>
        /// -1 is returned when no sentinels exist; otherwise the sentinels decide the value for an
        /// unknown subscriber.
        /// </summary>
        public long GetLastProcessMessageId(string subscriberUId)
        {
            var id = -1L;
            if (messageSentinels != null)
                id = messageSentinels[subscriberUId];
            return id;
        }

        /// <summary>
        /// Only marks state as dirty; the save happens on a later quiet timer tick, not here.
        /// </summary>
        public void SetLastProcessMessage(string subscriberUId, Int64 messageUId)
        {
            if (messageSentinels != null)
                messageSentinels[subscriberUId] = messageUId;
            stateChanged = true;
        }

        #endregion
        /// <summary>
        /// Auto-starts if needed, then adds a handler only for an unknown UId, keeping the first
        /// registration's name and local flag for a repeated UId.
        /// </summary>
        private void registerPublisher(PublisherInfo publisher, bool isLocalPublisher)
        {
            if (publisher == null) throw new ArgumentNullException("publisher");
            log.Debug(() => string.Format("registerPublisher {0}", publisher));

            // The started check runs before any lock is taken, and Start is a no-op returning
            // early once disposed.
            if (Interlocked.Read(ref started) == 0)
            {
                log.Warn("Must call Start before registerPublisher.");
                Start(false);
            }

            rwl.AcquireWriterLock(lockTimeout);
            try
            {
                PublisherHandler handler;
                if (!publisherHandlers.TryGetValue(publisher.PublisherUId, out handler))
                {
                    publisherHandlers.Add(publisher.PublisherUId, new PublisherHandler(
                        publisher.PublisherUId,
                        publisher.PublisherName,
                        isLocalPublisher));
                }
            }
            finally
            {
                rwl.ReleaseWriterLock();
            }
            // Called after the writer lock is released, because updatePerformanceCounters takes
            // the reader lock itself.
            updatePerformanceCounters();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void resetPerformanceCounters()
        {
            try
            {
                if (performanceCategory != null)
                {
                    performanceCategory.SetRawValue("#Publishers",                     PerfCounterInstanceType.Total, 0);
                    performanceCategory.SetRawValue("#Subscriptions",                  PerfCounterInstanceType.Total, 0);
                    performanceCategory.SetRawValue("#Subscribers",                    PerfCounterInstanceType.Total, 0);
                    performanceCategory.SetRawValue("#MessagesDeliveredToSubscribers", PerfCounterInstanceType.Total, 0);
                    performanceCategory.SetRawValue("#MessagesPublished",              PerfCounterInstanceType.Total, 0);
                    performanceCategory.SetRawValue("#IsPrimaryMessagebus",            PerfCounterInstanceType.Total, 0);
                    performanceCategory.SetRawValue("#MessagesQueued",                 PerfCounterInstanceType.Total, 0);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Saves only on a tick that follows a whole interval with no notify. For example, tick one
        /// sees notifyOccurred and skips while clearing it; tick two sees no traffic, with
        /// stateChanged set, so it saves and clears stateChanged.
        /// </summary>
        private void onSaveStateTimedEvent(object sender, ElapsedEventArgs e)
        {
            if (!notifyOccurred && stateChanged)
            {
                if (messageSentinels != null)
                    messageLogger.SaveStateData(messageSentinels.ToString());

                // Cleared even without sentinels, so a bus without a logger never keeps the flag
                // set.
                stateChanged = false;
            }
            notifyOccurred = false;
        }

        /// <summary>
        /// Reuses an existing subscription with equal attributes and the same name; otherwise it
        /// creates one, adding it to the subscriber's handler or to a new handler. Every caller
        /// here passes autoGenerateSubscriptionId true, so subscriptionId is unused in these paths.
        /// </summary>
        private ISubscription subscribe(SubscriberInfo subscriberInfo, SubscriptionAttributes subscriptionAttributes, bool autoGenerateSubscriptionId,
                                        long subscriptionId, bool loadBacklog)
        {
            if (subscriberInfo == null) throw new ArgumentNullException("subscriber");
            if (subscriptionAttributes == null) throw new ArgumentNullException("subscriptionAttributes");
            log.Debug(() => string.Format("Subscribe {0} {1}", subscriberInfo.SubscriberUId,
                                                                   subscriptionAttributes.FirstSubscriptionAttribute));

            // Subscribing before Start starts the service implicitly, after a warning.
            if (Interlocked.Read(ref started) == 0)
            {
                log.Warn("Must call Start before Subscribe.");
                Start(false);
            }

            ISubscription result = null;
            // The whole lookup-and-add runs under the writer lock, so notify, a reader, cannot
            // queue to a handler that is only half set up.
            rwl.AcquireWriterLock(lockTimeout);
            try
            {
                try
                {
                    SubscriberHandler subscriberHandler = null;
                    // For a known subscriber the stored SubscriberInfo is replaced with a copy of
                    // the new one before searching its subscriptions.
                    if (subscriberHandlers.TryGetValue(subscriberInfo.SubscriberUId, out subscriberHandler))
                    {
                        subscriberHandler.SubscriberInfo = new SubscriberInfo(subscriberInfo);
                        subscriberHandler.UpdateSubscriberHandler();
                        // Unsure whether to just update the existing subscription or to add another if the subscriber is the same one as already exists.
                        // Will go with exact same subscription exists - but modded subscription will update in place.
                        foreach (var existingSubs in subscriberHandler.Subscriptions)
                        {
                            // A match needs both Equals on the attributes and an ordinal
                            // comparison of Name; the first match is returned unchanged, with no
                            // new id.
                            if (subscriptionAttributes.Equals(existingSubs.SubscriptionAttributes) &&
                                string.CompareOrdinal(subscriptionAttributes.Name, existingSubs.SubscriptionAttributes.Name) == 0)
                            {
                                result = existingSubs;
                                break;
                            }
                        }
                    }

                    if (result == null)
                    {
                        // Ids come from the cluster-wide generator, which yields 0 when there is
                        // no manager or the instance is disposed.
                        var finalSubscriptionId = autoGenerateSubscriptionId ? GetNextUniqueIdForCluster() : subscriptionId;
                        result = new Subscription(finalSubscriptionId, subscriptionAttributes, subscriberInfo.SubscriberUId, "");

                        if (subscriberHandler == null) // Couldn't find a handler, so add a new one
                        {
                            var newHandler = new SubscriberHandler(this, subscriberInfo, performanceCategory);
                            newHandler.AddSubscription(result);
                            newHandler.Start();
                            // With backlog, the handler is preloaded, then registered, then
                            // loaded. All three steps run under the writer lock, so no live
                            // message is queued until the method finishes.
                            if (loadBacklog)
                            {
                                newHandler.PreLoadMessageBacklog();
                                addSubscriberHandler(subscriberInfo.SubscriberUId, newHandler);
                                newHandler.LoadMessageBacklog();
                            }
                            else if (messageSentinels != null)
                            {
                                // Without backlog, the sentinel jumps to the logger's last id. For
                                // example, 10 moves to 57, so the 47 messages in between are never
                                // replayed to this subscriber.
                                var lastMessageId = messageLogger.GetLastMessageId();
                                log.InfoFormat("{0}: advanced message id from {1} to {2}", subscriberInfo.SubscriberUId, messageSentinels[subscriberInfo.SubscriberUId], lastMessageId);
                                messageSentinels.ResetSubscriber(subscriberInfo.SubscriberUId, lastMessageId);
                                addSubscriberHandler(subscriberInfo.SubscriberUId, newHandler);
                            }
                            else
                                throw new SolroviaException("Subscriber not added");
                        }
                        else
                        {
                            subscriberHandler.AddSubscription(result);
                        }
                    }

                    if (subscriberHandler != null)
                    {
                        // Restarts the existing handler after its info or subscriptions changed; a
                        // new handler was already started above.
                        subscriberHandler.Start();
                    }
                }
                catch (Exception ex)
                {
                    // Logs and rethrows; the outer finally still releases the writer lock and the
                    // counters are not updated.
                    log.Error(string.Format("Subscribe failed for subscriber={0} - ", subscriberInfo.SubscriberUId), ex);
                    throw;
                }
            }
            finally
            {
                rwl.ReleaseWriterLock();
            }
            updatePerformanceCounters();
            return result;
        }

        /// <summary>
        /// The caller must hold the writer lock; Add throws for a UId already present, which
        /// subscribe rules out with its TryGetValue check.
        /// </summary>
        private void addSubscriberHandler(string subscriberUId, SubscriberHandler subscriberHandler)
        {
            subscriberHandler.LocalUpdateFired += subscriberHandler_LocalUpdateFired;
            subscriberHandler.MessageProcessed += subscriberHandler_MessageProcessed;
            subscriberHandler.SubscriberQueueFull += subscriberHandler_SubscriberQueueFull;
            subscriberHandlers.Add(subscriberUId, subscriberHandler);
        }

        /// <summary>
        /// Handler events are detached before Dispose, so a disposing handler cannot call back into
        /// the bus. The local subscriber entry is removed even when no handler exists.
        /// </summary>
        private void removeSubscriberHandler(string subscriberUId)
        {
            SubscriberHandler subscriberHandler = null;
            if (subscriberHandlers.TryGetValue(subscriberUId, out subscriberHandler))
            {
                subscriberHandler.LocalUpdateFired -= subscriberHandler_LocalUpdateFired;
                subscriberHandler.MessageProcessed -= subscriberHandler_MessageProcessed;
                subscriberHandler.SubscriberQueueFull -= subscriberHandler_SubscriberQueueFull;
                subscriberHandler.Dispose();
                subscriberHandlers.Remove(subscriberUId);
            }
			
			ISubscriber subscriber;
			localSubscribers.TryRemove(subscriberUId, out subscriber);
        }

        /// <summary>
        /// Does nothing without a logger; with one, sentinels exist because the constructor created
        /// them.
        /// </summary>
        private void loadAllProcessedMessages()
        {
            if (messageLogger == null)
                return;

            var sentinels = messageLogger.GetMessageSentinels();
            if (sentinels != null)
                messageSentinels.SetDataTable(sentinels);
        }

        /// <summary>
        /// Ids of 0 or below are ignored, so a subscriber's sentinel is never set to 0 or a
        /// negative value from here.
        /// </summary>
        void subscriberHandler_MessageProcessed(object sender, SubscriberHandlerMessageProcessedEventArgs e)
        {
            if (e.MessageUId > 0)
            {
                SetLastProcessMessage(e.SubscriberUId, e.MessageUId);
            }
        }

        /// <summary>
        /// Forwards the handler's event with this bus as the sender.
        /// </summary>
        void subscriberHandler_SubscriberQueueFull(object sender, SubscriberQueueFullEventArgs e)
        {
            if (this.SubscriberQueueFull != null)
            {
                this.SubscriberQueueFull(this, e);
            }
        }

        /// <summary>
        /// A null subscription set means every subscription of the subscriber is removed.
        /// </summary>
        public void Unsubscribe(string subscriberUId)
        {
            UnsubscribeFromSetOfSubscriptions(subscriberUId, null);
        }
        /// <summary>
        /// This method can be used to allow a client component to be the 'last man out'.
        /// The last component should call this method and it'll close up the shop and send the 
        /// server shutdown event.
        /// </summary>
        /// <param name="subscriberUId"></param>
        public void UnsubscribePermanentSubscriber(string subscriberUId)
        {
            Unsubscribe(subscriberUId);
        }

        /// <summary>
        /// Removes handlers whose SubscriberAddress equals the given address exactly; null would
        /// remove all of them.
        /// </summary>
        public void RemoveComponentSubscribers(string componentAddress)
        {
            try
            {
                rwl.AcquireWriterLock(lockTimeout);

                purgeSubscriberHandlers(componentAddress);
            }
            finally
            {
                rwl.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Unlike SetLastProcessMessage, this saves the sentinels immediately instead of waiting
        /// for the timer.
        /// </summary>
        public void DeleteSubscriber(string subscriberUId)
        {
            try
            {
                rwl.AcquireWriterLock(lockTimeout);

                removeSubscriberHandler(subscriberUId);

                messageSentinels.RemoveSubscriber(subscriberUId);
                messageLogger.SaveStateData(messageSentinels.ToString());
            }
            finally
            {
                rwl.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// The debug text is built only when debug logging asks for it, because the lambda delays
        /// the call to AsString.
        /// </summary>
        public void Notify(string publisherUId, IMessage message)
        {
            log.Debug(() => string.Format("Notify {0}", message.AsString()));
            // While failing over we cannot notify anything, as all references to subscribers are in the air (null)
            if(!failingOver)
                notify(publisherUId, message);
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "publisherUId")]
        private void notify(string publisherUId, IMessage message)
        {
            if (message == null) throw new ArgumentNullException("message");

            if (Interlocked.Read(ref started) == 0)
            {
                log.Warn("Must call Start before Notify.");
                Start(false);
            }

            rwl.AcquireReaderLock(lockTimeout);
            try
            {
                if (isPrimaryMessagebus)
                {
                    if (performanceCategory != null)
                    {
                        performanceCategory.Increment("MessagesPublishedPerSecond", PerfCounterInstanceType.Total);
                        performanceCategory.Increment("#MessagesPublished", PerfCounterInstanceType.Total);
                    }
                }

                // Stamped with UTC before logging, overwriting any earlier value on the message.
                message.FirstTimePublished = DateTime.UtcNow;
                var messageId = -1L;

                // The logger assigns the id, and 0 stops the fan-out. For example, a returned 105
                // queues id 105 to every handler, a returned 0 queues nothing, and with no logger
                // every handler gets -1.
                if (messageLogger == null || (messageId = messageLogger.ProcessCurrentMessage(message, messageSentinels.ToString())) != 0)
                {
                    stateChanged = true;
                    foreach (var item in subscriberHandlers)
                    {
                        item.Value.QueueMessage(messageId, message, false);
                    }
                }

                // Set even when nothing was fanned out, which still postpones the timer's next
                // save.
                notifyOccurred = true;

                if (MessagePublished != null)
                    messageQueuer.Enqueue(message);
            }
            finally
            {
                rwl.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Initialises the queuer if needed, then empties every handler under the writer lock.
        /// </summary>
        public void EmptySubscribersQueues()
        {
            if (isDisposed) return;

            lazyInitialise();
            IterateThroughSubscribersAndEmptySubscribersQueues();

        }
        /// <summary>
        /// Empties one handler and moves its sentinel to the logger's last id, saving at once so
        /// later backlog loading skips the discarded messages.
        /// </summary>
        public void EmptySubscriberQueues(string subscriberUId)
        {
            if (isDisposed) return;
            log.Debug(() => string.Format("EmptySubscriberQueues {0}", subscriberUId));

            SubscriberHandler subscriberHandler = null;
            if (subscriberHandlers.TryGetValue(subscriberUId, out subscriberHandler))
                subscriberHandler.EmptyQueues();

            var messageUId = messageLogger.GetLastMessageId();
            messageSentinels[subscriberUId] = messageUId;
            messageLogger.SaveStateData(messageSentinels.ToString());
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void messageQueuer_OnItemLinedUpEventHandler(object sender, ItemLinedUpEventArgs<IMessage> e)
        {
            try
            {
                if (MessagePublished != null) MessagePublished(e.Item);
            }
            catch (Exception ex)
            {
                log.Error("messageQueuer_OnItemLinedUpEventHandler", ex);
            }
        }

        public void NotifyAlveVikChange(object state)
        {
        }

        /// <summary>
        /// The FailoverManager reads heartbeat timing through this explicit interface member, taken
        /// from MessageBusSection's failover settings.
        /// </summary>
        TimeSpan IFailoverConfigurationReader.HeartbeatFrequency
        {
            get { return MessageBusSection.Current.FailoverSettings.HeartbeatFrequency; }
        }

        TimeSpan IFailoverConfigurationReader.HeartbeatTimeout
        {
            get { return MessageBusSection.Current.FailoverSettings.HeartbeatTimeout; }
        }

        /// <summary>
        /// Raised with this bus as the sender whenever any subscriber handler reports a full queue.
        /// </summary>
        public event EventHandler<SubscriberQueueFullEventArgs> SubscriberQueueFull;

        /// <summary>
        /// Raised by AuditSubscribersState with a snapshot of every handler's queue state.
        /// </summary>
        public event EventHandler<SubscriberQueueSummaryEventArgs> SubscriberQueueSummary;

        public event EventHandler<LocalUpdateFiredEventArgs> LocalUpdateFired;

        /// <summary>
        /// Carries true after an election and false after falling back to standby.
        /// </summary>
        public event EventHandler<MessageBusStatusChangedEventArgs> MessageBusStatusChanged;

        /// <summary>
        /// Raised at the start of an election, before isPrimaryMessagebus becomes true.
        /// </summary>
        public event EventHandler<EventArgs> MessageBusBeforeLoadingState;

        /// <summary>
        /// Raised on each failover heartbeat; listener errors are logged.
        /// </summary>
        public event EventHandler<EventArgs> MessageBusHeartbeat;

        /// <summary>
        /// Returns 0 without a logger.
        /// </summary>
        public long GetLastMessageId()
        {
            return messageLogger != null ? messageLogger.GetLastMessageId() : 0;
        }

        /// <summary>
        /// Counting is left to the sentinels, measured against the given last message id.
        /// </summary>
        public KeyValuePair<string, int>[] GetSubscribersBacklog(long lastMessageId)
        {
            return messageSentinels.GetSubscribersBacklog(lastMessageId);
        }

        /// <summary>
        /// Snapshots each handler's consumer address, criticality and full flag under the reader
        /// lock, then raises the event after releasing it, so listeners may call methods that need
        /// the writer lock.
        /// </summary>
        public void AuditSubscribersState(bool forceEvent)
        {
            var subscribers = new Collection<SubscriberQueueSummary>();
            rwl.AcquireReaderLock(lockTimeout);
            try
            {
                foreach (var subscriberHandler in subscriberHandlers.Values)
                {
                    // Looks the handler up again by its own UId, which finds the same handler
                    // because subscribe keeps the key and SubscriberInfo.SubscriberUId equal.
                    var queueOverThreshold = subscriberHandlers[subscriberHandler.SubscriberInfo.SubscriberUId].MessageQueueFull;
                    subscribers.Add(new SubscriberQueueSummary(subscriberHandler.SubscriberInfo.ConsumerAddress,
                        subscriberHandler.SubscriberInfo.CriticalityLevel,
                        queueOverThreshold));
                }
            }
            finally
            {
                rwl.ReleaseReaderLock();
            }
            if (this.SubscriberQueueSummary != null)
            {
                this.SubscriberQueueSummary(this, new SubscriberQueueSummaryEventArgs(subscribers, forceEvent));
            }
        }

        /// <summary>
        /// Start calls this with false; the flag changes under the writer lock, while the counter
        /// and server status are set after it is released.
        /// </summary>
        private void setIsPrimaryMessagebus(bool value)
        {
            if (isDisposed) return;

            rwl.AcquireWriterLock(lockTimeout);
            try
            {
                isPrimaryMessagebus = value;
                log.Debug(() => string.Format("setting isPrimaryMessagebus=" + isPrimaryMessagebus + " at setIsPrimaryMessagebus"));
            }
            finally
            {
                rwl.ReleaseWriterLock();
            }
            performanceCategory.SetRawValue("#IsPrimaryMessagebus", PerfCounterInstanceType.Total, (value ? 1 : 0));
            FailoverManager.SetLocalServerStatus(ServerStatus.Standby);
        }

        /// <summary>
        /// Removes handlers that have no subscriptions left and are not local subscriptions, then
        /// refreshes the counters.
        /// </summary>
        private void updateInternalContainers()
        {
            // clean up subscriber containers
            rwl.AcquireWriterLock(lockTimeout);
            try
            {
                // Candidates are collected first, because removing from subscriberHandlers while
                // enumerating it would invalidate the enumerator.
                var foobies = new List<SubscriberInfo>();
                foreach (var item in subscriberHandlers)
                {
                    var isLocalSubscriber = item.Value.SubscriberInfo.IsLocalSubscription();

                    if (item.Value.Subscriptions.Length == 0 && !isLocalSubscriber)
                        foobies.Add(item.Value.SubscriberInfo);
                }
                foreach (var foobie in foobies)
                {
                    SubscriberHandler subscriberHandler;
                    if (subscriberHandlers.TryGetValue(foobie.SubscriberUId, out subscriberHandler))
                    {
                        removeSubscriberHandler(foobie.SubscriberUId);
                        // Deactivated flips from 0 to 1 after the handler is removed and disposed,
                        // using the reference kept in the local variable.
                        Interlocked.CompareExchange(ref subscriberHandler.Deactivated, 1, 0);
                    }
                }
            }
            finally
            {
                rwl.ReleaseWriterLock();
            }
            updatePerformanceCounters();
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Firebird convention is that all event handlers should log errors.")]
        void failoverManager_ServerStandby(object sender, EventArgs e)
        {
            try
            {
                if (log.IsInfoEnabled) log.Info("Starting as standby.");
                postServerStandbyToPrimary();

                // failingOver is set before waiting for the writer lock and cleared in finally, so
                // Notify drops messages only across this switch.
                failingOver = true;
                rwl.AcquireWriterLock(lockTimeout);
                try
                {
                    isPrimaryMessagebus = false;
                    log.Debug(() => string.Format("setting isPrimaryMessagebus=" + isPrimaryMessagebus + " at failoverManager_ServerStandby"));
                }
                finally
                {
                    rwl.ReleaseWriterLock();
                    failingOver = false;
                }

                resetPerformanceCounters();

                if (this.MessageBusStatusChanged != null)
                {
                    MessageBusStatusChanged(this, new MessageBusStatusChangedEventArgs(false));
                }
                if (log.IsInfoEnabled) log.Info("Completed standby fallback.");
            }
            catch (Exception ex)
            {
                log.Error("Exception switching Message bus to standby status.", ex);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification="Firebird convention is that all event handlers should log errors.")]
        void failoverManager_ServerElected(object sender, ServerElectedEventArgs e)
        {
            var watch = Stopwatch.StartNew();
            try
            {
                e.BecamePrimary = false;
                if (log.IsInfoEnabled) log.Info("Taking over as primary.");
                // Listeners run before the role flips, while the bus still reports non-primary.
                HandlerInvoker<EventArgs>.Execute(ref MessageBusBeforeLoadingState, this, EventArgs.Empty);

                resetPerformanceCounters();

                rwl.AcquireWriterLock(lockTimeout);
                try
                {
                    isPrimaryMessagebus = true;
                    log.Debug(() => string.Format("setting isPrimaryMessagebus=" + isPrimaryMessagebus + " at failoverManager_ServerElected"));
                }
                finally
                {
                    rwl.ReleaseWriterLock();
                }

                // Counts are refreshed after the lock is released, because
                // updatePerformanceCounters needs the reader lock.
                updatePerformanceCounters();

                e.BecamePrimary = true;
            }
            catch (Exception ex)
            {
                log.Error("Exception switching Message bus to elected (primary) status.", ex);
            }

            try
            {
                if (e.BecamePrimary)
                {
                    if (this.MessageBusStatusChanged != null)
                    {
                        MessageBusStatusChanged(this, new MessageBusStatusChangedEventArgs(true));
                    }

                    // The local publisher is created on first use; Restarted goes out at most once
                    // per instance, Online goes out on every election.
                    var localPublisher = getLocalPublisher();
                    // send restart message only once
                    if (!restartMessageSent)
                    {
                        restartMessageSent = true;
                        IMessage restartMessage = createServiceEvent(ServerEventType.Restarted, false);
                        localPublisher.Notify(restartMessage);
                    }
                    var online = createServiceEvent(ServerEventType.Online, false);
                    localPublisher.Notify(online);

                    if (log.IsInfoEnabled) log.Info("Completed taking over as primary. Milliseconds taken : " + watch.ElapsedMilliseconds);
                }
            }
            catch (Exception ex)
            {
                log.Error("Exception changing Message bus status to elected (primary) status.", ex);
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes", Justification = "Firebird convention is that all event handlers should log errors.")]
        void failoverManager_OnHeartbeat(object sender, EventArgs e)
        {
            try
            {
                if (this.MessageBusHeartbeat != null)
                {
                    this.MessageBusHeartbeat(this, new EventArgs());
                }
            }
            catch (Exception ex)
            {
                log.Error("Hearbeat susbcribers failed to execute.", ex);
            }
        }

        /// <summary>
        /// Sends the one-time Restarted event if it is still due, then an Online event with restore
        /// true, whereas the election path passes false.
        /// </summary>
        private void postServerStandbyToPrimary()
        {
            log.Debug("Posting standby message to primary message bus proxy.");

            var localPublisher = getLocalPublisher();
            // send restart message only once
            if (!restartMessageSent)
            {
                restartMessageSent = true;
                var restart = createServiceEvent(ServerEventType.Restarted, false);
                localPublisher.Notify(restart);
            }

            var standby = createServiceEvent(ServerEventType.Online, true);
            localPublisher.Notify(standby);
        }

        /// <summary>
        /// Works on a copy because entries are removed from publisherHandlers during the loop; the
        /// caller must hold the writer lock.
        /// </summary>
        private void purgePublishers(bool disposeLocalSubscribers)
        {
            var handlersClone = new List<PublisherHandler>(publisherHandlers.Values);
            foreach (var handler in handlersClone)
            {
                // With false, local publishers are kept and only remote ones are removed.
                if (!disposeLocalSubscribers && handler.LocalPublisher)
                    continue;

                publisherHandlers.Remove(handler.PublisherUId);
            }
        }

        /// <summary>
        /// Works on a snapshot for the same reason; the string == comparison is ordinal, so address
        /// case must match exactly.
        /// </summary>
        private void purgeSubscriberHandlers(string componentAddress)
        {
            var handlersClone = subscriberHandlers.Values.ToList();
            foreach (var handler in handlersClone)
            {
                if (componentAddress == null || componentAddress == handler.SubscriberInfo.SubscriberAddress)
                {
                    removeSubscriberHandler(handler.SubscriberInfo.SubscriberUId);
                    Interlocked.CompareExchange(ref handler.Deactivated, 1, 0);
                }
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void updatePerformanceCounters()
        {
            try
            {
                if (performanceCategory != null)
                {
                    if (isPrimaryMessagebus)
                    {
                        var numSubscriptions = 0;
                        var numSubscribers = 0;
                        rwl.AcquireReaderLock(lockTimeout);
                        try
                        {
                            numSubscriptions = 0;
                            foreach (var item in subscriberHandlers)
                            {
                                numSubscriptions += item.Value.Subscriptions.Length;
                            }
                            numSubscribers = subscriberHandlers.Count;
                        }
                        finally
                        {
                            rwl.ReleaseReaderLock();
                        }
                        performanceCategory.SetRawValue("#Subscriptions", PerfCounterInstanceType.Total, numSubscriptions);
                        performanceCategory.SetRawValue("#Subscribers", PerfCounterInstanceType.Total, numSubscribers);
                        performanceCategory.SetRawValue("#Publishers", PerfCounterInstanceType.Total, publisherHandlers.Count);
                    }
                    performanceCategory.SetRawValue("#IsPrimaryMessagebus", PerfCounterInstanceType.Total, (isPrimaryMessagebus ? 1 : 0));
                }
            }
            catch
            {
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        void subscriberHandler_LocalUpdateFired(object sender, LocalUpdateFiredEventArgs e)
        {
            try
            {
                HandlerInvoker<LocalUpdateFiredEventArgs>.Execute(ref this.LocalUpdateFired, sender, e);
            }
            catch (Exception ex)
            {
                log.Error(ex.Message, ex);
            }
        }

        /// <summary>
        /// Called only under xOffLock, taking the reader lock inside it. Each handler with a
        /// destination is set to Xoff true when that destination is listed and false otherwise;
        /// handlers without one are left alone.
        /// </summary>
        private void updateXOffConsumersHandlers()
        {
            rwl.AcquireReaderLock(lockTimeout);
            try
            {
                foreach (var kvp in subscriberHandlers)
                {
                    if (kvp.Value.DestinationAddress != null)
                    {
                        if (xOffConsumers.Contains(kvp.Value.DestinationAddress))
                        {
                            kvp.Value.SetXoffSubscriber(true);
                        }
                        else
                        {
                            kvp.Value.SetXoffSubscriber(false);
                        }
                    }
                }
            }
            finally
            {
                rwl.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Returns null when there is no FailoverManager or the instance is disposed. The bus's own
        /// logical address is both source and destination, and host:port identifies the instance.
        /// </summary>
        private IMessage createServiceEvent(ServerEventType eventType, bool restore)
        {
            IMessage serviceEvent = null;

            if (FailoverManager != null && !isDisposed)
            {
                var serviceHost = WcfSection.Current.Server.Address;
                var servicePort = WcfSection.Current.Server.Port;
                var messageBusAddress = new LogicalAddress(ComponentIdentification.Current.SystemId,
                    NodeType.Server, ComponentIdentification.Current.ComponentId, OpenAlveVikType.None, 0);
                var instanceDescription = FailoverManager.InstanceDescription;
                serviceEvent = new ServerEventMessage(messageBusAddress, messageBusAddress, DateTime.UtcNow, "", "",
                    CauseType.External, null, eventType, restore, serviceHost + ":" + servicePort, serviceHost, servicePort, instanceDescription, 
                    MessageFormat.ASN1, null) {DuplicatesAllowed = true};
            }
            return serviceEvent;
        }

        /// <summary>
        /// Creates the publisher once under localPublisherLock, then registers a local
        /// PublisherHandler for it under the writer lock; Add throws if its UId is already present.
        /// </summary>
        private IPublisher getLocalPublisher()
        {
            lock (localPublisherLock)
            {
                if (localPublisher == null)
                {
                    log.Debug("Creating local publisher.");

                    localPublisher = new Publisher(this, "EventServiceImplementer");
                    rwl.AcquireWriterLock(lockTimeout);
                    try
                    {

                        publisherHandlers.Add(localPublisher.PublisherUId, new PublisherHandler(localPublisher.PublisherUId, localPublisher.PublisherName, true));

                    }
                    finally
                    {
                        rwl.ReleaseWriterLock();
                    }
                }
                return localPublisher;
            }
        }

        /// <summary>
        /// The writer lock keeps notify from queuing new messages while the queues are emptied.
        /// </summary>
        public void IterateThroughSubscribersAndEmptySubscribersQueues()
        {
            rwl.AcquireWriterLock(lockTimeout);
            try
            {
                foreach (var subscriberHandler in subscriberHandlers.Values)
                    subscriberHandler.EmptyQueues();

            }
            finally
            {
                rwl.ReleaseWriterLock();
            }
        }

        /// <summary>
        /// Read without the lock, as a single field read.
        /// </summary>
        public bool IsPrimaryMessageBus
        {
            get { return isPrimaryMessagebus; }
        }

        /// <summary>
        /// Subscriptions to remove are chosen under the writer lock and removed after it is
        /// released, matched by SubscriptionId, each at most once. updateInternalContainers then
        /// drops the handler if it is left empty and is not local.
        /// </summary>
        public void UnsubscribeFromSetOfSubscriptions(string subscriberUId, ISubscription[] subscriptions)
        {
            SubscriberHandler subscriberHandler;
            var subscriptionsToRemove = new List<ISubscription>();
            // A null or empty UId throws ArgumentNullException before any lock is taken.
            if (string.IsNullOrEmpty(subscriberUId)) throw new ArgumentNullException("subscriberUId");
            log.Debug(() => string.Format("UnsubscribeFromSetOfSubscriptions " + subscriberUId));

            rwl.AcquireWriterLock(lockTimeout);
            try
            {
                if (subscriberHandlers.TryGetValue(subscriberUId, out subscriberHandler))
                {
                    if (subscriptions == null || subscriptions.Length == 0)
                    {
                        subscriptionsToRemove.AddRange(subscriberHandler.Subscriptions);
                    }
                    else
                    {
                        foreach (var subscription in subscriberHandler.Subscriptions)
                        {
                            foreach (var sub in subscriptions)
                            {
                                if (sub.SubscriptionId == subscription.SubscriptionId)
                                {
                                    if (!subscriptionsToRemove.Contains(subscription))
                                        subscriptionsToRemove.Add(subscription);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            finally
            {
                rwl.ReleaseWriterLock();
            }

            // subscriberHandler is null when the UId was unknown, because TryGetValue sets the out
            // value to its default.
            if (subscriberHandler != null)
            {
                foreach (var subscription in subscriptionsToRemove)
                {
                    subscriberHandler.RemoveSubscription(subscription);
                }
            }

            // After a particular endpoint has unsubscribed, update the internal containers
            updateInternalContainers();
        }

        /// <summary>
        /// Reports this instance's role, not whether the bus can be reached.
        /// </summary>
        public bool PingMessageBus()
        {
            return isPrimaryMessagebus;
        }

        /// <summary>
        /// Returns null when there is no manager or the instance is disposed.
        /// </summary>
        public ServerInstance[] GetActiveServerInstances(NodeType serviceType)
        {
            ServerInstance[] servers = null;
            if (FailoverManager != null && !isDisposed)
            {
                servers = FailoverManager.GetActiveServerInstances(serviceType);
            }
            return servers;
        }

        /// <summary>
        /// Returns copies built from UId and name, so callers cannot change the handlers.
        /// </summary>
        public PublisherInfo[] GetPublishers()
        {
            IList<PublisherInfo> publishers = new List<PublisherInfo>();
            rwl.AcquireReaderLock(lockTimeout);
            try
            {
                foreach (var publisher in publisherHandlers)
                {
                    publishers.Add(new PublisherInfo(publisher.Value.PublisherUId, publisher.Value.PublisherName));
                }
            }
            finally
            {
                rwl.ReleaseReaderLock();
            }
            return publishers.ToArray();
        }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public IDictionary<SubscriberInfo, IList<ISubscription>> GetSubscribers()
        {
            rwl.AcquireReaderLock(lockTimeout);
            Dictionary<SubscriberInfo, IList<ISubscription>> subList;
            try
            {
                subList = new Dictionary<SubscriberInfo, IList<ISubscription>>();
                foreach (var subscriberHandler in subscriberHandlers.Values)
                {
                    if (subscriberHandler.IsRunning)
                    {
                        SubscriberInfo info = subscriberHandler.SubscriberInfo;
                        var subscriberData = new SubscriberData(info.SubscriberUId, info.SubscriberAddress,
                            info.GetType().ToString(), info.CriticalityLevel, info.SubsystemTag, info.QueueSize,
                            info.UpperQueueThreshold, info.LowerQueueThreshold, info.ConsumerAddress);

                        IList<ISubscription> subscriptions = new List<ISubscription>();
                        foreach (var subscription in subscriberHandler.Subscriptions)
                        {
                            ISubscription si = new Subscription(subscription.SubscriptionId, subscription.SubscriptionAttributes, subscriberData.SubscriberUId);
                            subscriptions.Add(si);
                        }
                        subList.Add(info, subscriptions);
                    }
                }

            }
            finally
            {
                rwl.ReleaseReaderLock();
            }
            return subList;
        }

        /// <summary>
        /// Returns the match queue size and the message queue size, or null for an unknown
        /// subscriber.
        /// </summary>
        public Tuple<int, int> GetSubscribersMessageQueuesSize(string subscriberUId)
        {
            Tuple<int, int> queueSize = null;
            rwl.AcquireReaderLock(lockTimeout);
            try
            {
                SubscriberHandler subscriberHandler = null;
                subscriberHandlers.TryGetValue(subscriberUId, out subscriberHandler);
                if (subscriberHandler != null)
                {
                    queueSize = new Tuple<int, int>(subscriberHandler.MatchQueueSize, subscriberHandler.MessageQueueSize);
                }
            }

            finally
            {
                rwl.ReleaseReaderLock();
            }
            return queueSize;
        }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public Queue<SubscriptionItem> GetSubscribersMessageQueue(string subscriberUId)
        {
            rwl.AcquireReaderLock(lockTimeout);
            try
            {
                SubscriberHandler subscriberHandler = null;
                subscriberHandlers.TryGetValue(subscriberUId, out subscriberHandler);
                if (subscriberHandler != null)
                {
                    return subscriberHandler.GetMessageQueue();
                }
            }
            finally
            {
                rwl.ReleaseReaderLock();
            }
            return new Queue<SubscriptionItem>();
        }

        #region Xoff methods
        /// <summary>
        /// restore false adds the destination and true removes it; repeats are ignored, and every
        /// call reapplies the list to all handlers.
        /// </summary>
        public void XoffSubscription(LogicalAddress destination, bool restore)
        {
            lock (xOffLock)
            {
                if (!restore && !xOffConsumers.Contains(destination))
                {
                    xOffConsumers.Add(destination);

                }
                else if (restore && xOffConsumers.Contains(destination))
                {
                    xOffConsumers.Remove(destination);
                }
                updateXOffConsumersHandlers();
            }
        }
        #endregion

		/// <summary>
		/// Null for subscribers that never came through the ISubscriber overloads, or that were
		/// removed since.
		/// </summary>
		internal ISubscriber GetLocalSubscriber(string subscriberUId)
		{
			ISubscriber subscriber;
			localSubscribers.TryGetValue(subscriberUId, out subscriber);
			return subscriber;
		}

        /// <summary>
        /// The result is read under the reader lock and returned from inside try, so the lock is
        /// released after the value is taken; it is null for an unknown subscriber.
        /// </summary>
        internal ISubscription[] GetSubscriptionsFor(string subscriberUId)
        {
            ISubscription[] result = null;
            rwl.AcquireReaderLock(lockTimeout);
            try
            {
                SubscriberHandler handler;
                if (subscriberHandlers.TryGetValue(subscriberUId, out handler))
                    result = handler.Subscriptions;
                return result;
            }
            finally
            {
                rwl.ReleaseReaderLock();
            }
        }

        /// <summary>
        /// Declared last but static, so it is initialised before any instance exists, including
        /// before rwl's initializer, which passes it in.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
    }
}
