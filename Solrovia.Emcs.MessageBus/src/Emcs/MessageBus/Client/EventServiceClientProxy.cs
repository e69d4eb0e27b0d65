/*
 * Forwards event-bus calls (publisher registration, subscriptions, notifications, message-id
 * bookkeeping) to an IWcfObserver client built for the prioritiser's current top-priority
 * active-active component. It also keeps its own copy of registered publishers and
 * subscriber/attribute pairs, so that when the prioritiser reports a component change or failed
 * callbacks, it can unsubscribe everything from the old client, build a new client and replay
 * every subscription. A recursive reader-writer lock guards the client reference: forwarding calls
 * hold the read lock, and client replacement holds the write lock for the whole
 * unsubscribe-create-resubscribe sequence. Local state is always updated under subscriptionsLock
 * or publishersLock first, and that lock is released before the reader-writer lock is taken.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Threading.Tasks;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus.ActiveActive;
using Solrovia.Emcs.MessageBus.Wcf;
using Solrovia.Messaging;
using Solrovia.Server.ActiveActive;
using Solrovia.Utilities;

namespace Solrovia.Emcs.MessageBus.Client
{
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public sealed class EventServiceClientProxy : IEventService, IDisposable
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

        private readonly Object publishersLock = new Object();
        /// <summary>
        /// Keyed by PublisherUId, so registering a second publisher with the same UId replaces the
        /// first. The values are handed to the new client in resubscribeAll.
        /// </summary>
        private readonly IDictionary<string, PublisherInfo> publishers = new Dictionary<string, PublisherInfo>();
        private readonly IPrioritiser prioritiser;
        /// <summary>
        /// Guards the subscriptions list. Inside the reconnect path it is taken only while the
        /// wcfObserverLock write lock is already held, and public methods release it before taking
        /// the read lock, so the two locks are never taken in the opposite order.
        /// </summary>
        private readonly object subscriptionsLock = new Object();

        /// <summary>
        /// One entry per Subscribe call, with no duplicate check, so equal pairs can appear twice.
        /// This list is what gets replayed to a new client. Dispose sets it to null.
        /// </summary>
        private List<Tuple<ISubscriber, SubscriptionAttributes>> subscriptions =
            new List<Tuple<ISubscriber, SubscriptionAttributes>>();

        /// <summary>
        /// Recursion is needed because the event handlers hold the write lock while calling
        /// unsubscribeAll, createClient and resubscribeAll, and each of those enters the write lock
        /// again.
        /// </summary>
        private readonly ReaderWriterLockSlim wcfObserverLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);

        /// <summary>
        /// Builds the client for a given component. The constructor falls back to a direct
        /// WcfObserverClient construction when none is supplied.
        /// </summary>
        private readonly Func<ActiveActiveComponent, WcfObserverClient> clientCreator;

        /// <summary>
        /// Stays null until the prioritiser reports a non-empty component. Forwarding methods check
        /// for null and skip the call or return a default.
        /// </summary>
        private IWcfObserver wcfObserver;
        /// <summary>
        /// The component last passed to createClient. CallbacksFailed reconnects to it, and the
        /// resubscribe log messages print it.
        /// </summary>
        private ActiveActiveComponent currentActiveActiveComponent;
        /// <summary>
        /// Set only at the very end of Dispose. Public methods check it first and return null,
        /// false, -1 or nothing once it is true.
        /// </summary>
        private bool disposed;

        /// <summary>
        /// Builds a client straight away if the prioritiser already has a top component, and
        /// otherwise waits for ActiveActiveComponentChanged.
        /// </summary>
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "encrypt")]
        public EventServiceClientProxy(IPrioritiser prioritiser,
            bool encrypt = false,
            Func<ActiveActiveComponent, WcfObserverClient> clientCreator = null)
        {
            this.prioritiser = prioritiser;
            this.clientCreator = clientCreator ?? (aac => new WcfObserverClient(aac));
            init();
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Handlers are detached first, so no further component-change or callback-failure
                // events are delivered to this instance.
                prioritiser.ActiveActiveComponentChanged -= prioritiser_ActiveActiveComponentChanged;
                prioritiser.CallbacksFailed -= prioritiser_CallbacksFailed;

                // This has to run before disposed is set, because unsubscribeAll returns
                // immediately once disposed is true.
                unsubscribeAll();

                lock (subscriptionsLock)
                {
                    subscriptions.Clear();
                    // After this the list is null. Public methods avoid touching it only because
                    // they check disposed, which is set below.
                    subscriptions = null;
                }

                if (wcfObserver != null) wcfObserver.Dispose();
                
                // The lock is disposed after the client, because no locked section follows the
                // client disposal.
                wcfObserverLock.Dispose();

                disposed = true;
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~EventServiceClientProxy()
        {
            // Dispose(false) does no work, since all the cleanup sits in the disposing branch. The
            // instance is then passed to DebuggingAsserter.
            Dispose(false);
            DebuggingAsserter<EventServiceClientProxy>.DisplayAlertIfDebuggee(this);
        }

        #region IEventService members

        /// <summary>
        /// The publisher is stored locally even when there is no client yet. It reaches a later
        /// client only through resubscribeAll, and only if at least one subscription exists at that
        /// time.
        /// </summary>
        public void RegisterPublisher(PublisherInfo publisher)
        {
            if (disposed) return;
            lock (publishersLock)
            {
                publishers[publisher.PublisherUId] = publisher;
            }

            try
            {
                wcfObserverLock.EnterReadLock();
                if (wcfObserver != null) wcfObserver.RegisterPublisher(publisher);
            }
            finally
            {
                wcfObserverLock.ExitReadLock();
            }
        }

        /// <summary>
        /// Removing an absent UId is harmless: Dictionary.Remove returns false without throwing.
        /// </summary>
        public void UnregisterPublisher(string publisherUId)
        {
            if (disposed) return;
            lock (publishersLock)
            {
                publishers.Remove(publisherUId);
            }

            // The lambda reads the wcfObserver field when it runs, which is inside
            // performClosingAction's read lock and after its null check.
            performClosingAction(() => wcfObserver.UnregisterPublisher(publisherUId));
        }

        /// <summary>
        /// The answer comes from the remote client, not the local list. It is false whenever there
        /// is no client.
        /// </summary>
        public bool IsSubscribed(string subscriberUId)
        {
            if (disposed) return false;
            if (wcfObserver != null)
            {
                try
                {
                    wcfObserverLock.EnterReadLock();
                    return wcfObserver.IsSubscribed(subscriberUId);
                }
                finally
                {
                    wcfObserverLock.ExitReadLock();
                }
            }
            return false;
        }

        /// <summary>
        /// The pair is recorded even when there is no client and null is returned. It will be sent
        /// to the next client that resubscribeAll replays to.
        /// </summary>
        public ISubscription Subscribe(ISubscriber subscriber,
            SubscriptionAttributes subscriptionAttributes,
            bool loadMessages = true)
        {
            if (disposed) return null;
            lock (subscriptionsLock)
            {
                subscriptions.Add(new Tuple<ISubscriber, SubscriptionAttributes>(subscriber, subscriptionAttributes));
            }

            try
            {
                wcfObserverLock.EnterReadLock();
                if (wcfObserver != null) return wcfObserver.Subscribe(subscriber, subscriptionAttributes, loadMessages);
            }
            finally
            {
                wcfObserverLock.ExitReadLock();
            }

            return null;
        }

        /// <summary>
        /// Replaces every local entry for this subscriber with the given array, so an empty array
        /// just removes them all. The remote call is skipped and null is returned when there is no
        /// client.
        /// </summary>
        public ISubscription[] Resubscribe(ISubscriber subscriber,
            SubscriptionAttributes[] subscriptionAttributesArray,
            bool loadMessages = true)
        {
            if (disposed) return null;
            lock (subscriptionsLock)
            {
                subscriptions.RemoveAll(s => s.Item1.SubscriberUId == subscriber.SubscriberUId);
                foreach (SubscriptionAttributes subscriptionAttributes in subscriptionAttributesArray)
                    subscriptions.Add(new Tuple<ISubscriber, SubscriptionAttributes>(subscriber, subscriptionAttributes));
            }

            try
            {
                wcfObserverLock.EnterReadLock();
                if (wcfObserver != null) return wcfObserver.ResubscribeSingleSubscriber(subscriber,
                    subscriptionAttributesArray,
                    loadMessages);
            }
            finally
            {
                wcfObserverLock.ExitReadLock();
            }

            return null;
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "1#")]
        [SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames",
            MessageId = "subscriptions")]
        public void UnsubscribeFromSetOfSubscriptions(string subscriberUId,
            ISubscription[] subscriptionsToUnsubscribe)
        {
            // For example, with [A:x, A:y, B:x], subscriber A and the set {x}: index 2 fails the
            // UId test, index 1 matches no attributes, and index 0 is removed, leaving [A:y, B:x].
            if (disposed) return;
            lock (subscriptionsLock)
            {
                // The loop runs backwards so RemoveAt never shifts entries that are still to be
                // visited. The break ensures an entry is removed at most once, even if it matches
                // several items in the set.
                for (int i = subscriptions.Count - 1; i >= 0; i--)
                {
                    Tuple<ISubscriber, SubscriptionAttributes> ss = subscriptions[i];
                    foreach (ISubscription s in subscriptionsToUnsubscribe)
                    {
                        // The same subscriber, attribute equality and an ordinal name match are
                        // all required for removal.
                        if (ss.Item1.SubscriberUId == subscriberUId &&
                            ss.Item2.Equals(s.SubscriptionAttributes) &&
                            String.CompareOrdinal(ss.Item2.Name, s.SubscriptionAttributes.Name) == 0)
                        {
                            subscriptions.RemoveAt(i);
                            break;
                        }
                    }
                }
            }

            performClosingAction(() => wcfObserver.UnsubscribeFromSetOfSubscriptions(subscriberUId,
                subscriptionsToUnsubscribe));
        }

        public void Unsubscribe(string subscriberUId)
        {
            if (disposed) return;
            lock (subscriptionsLock)
            {
                // Removes every pair for this subscriber, whatever its attributes.
                subscriptions.RemoveAll(s => s.Item1.SubscriberUId == subscriberUId);
            }

            performClosingAction(() => wcfObserver.Unsubscribe(subscriberUId));
        }

        public void UnsubscribePermanentSubscriber(string subscriberUId)
        {
            if (disposed) return;
            lock (subscriptionsLock)
            {
                // Local removal is the same as in Unsubscribe; only the remote operation differs.
                subscriptions.RemoveAll(s => s.Item1.SubscriberUId == subscriberUId);
            }

            performClosingAction(() => wcfObserver.UnsubscribePermanentSubscriber(subscriberUId));
        }

        /// <summary>
        /// Pure forwarding with no local state, so nothing is replayed after a reconnect.
        /// </summary>
        public void EmptySubscriberQueues(string subscriberUId)
        {
            if (disposed) return;
            try
            {
                wcfObserverLock.EnterReadLock();
                if (wcfObserver != null) wcfObserver.EmptySubscriberQueues(subscriberUId);
            }
            finally
            {
                wcfObserverLock.ExitReadLock();
            }
        }

        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        public void Notify(string publisherUId, IMessage message)
        {
            if (disposed) return;
            try
            {
                wcfObserverLock.EnterReadLock();
                if (wcfObserver != null) wcfObserver.Notify(publisherUId, message);
            }
            finally
            {
                wcfObserverLock.ExitReadLock();
            }
        }

        public void NotifyAlveVikChange(object state)
        {
            if (disposed) return;
        }

        /// <summary>
        /// Only checks whether the prioritiser has a non-empty top component. No call is made
        /// through the client.
        /// </summary>
        public bool PingMessageBus()
        {
            if (disposed) return false;
            // Double check that we actually have a client
            return !prioritiser.TopPriorityComponent.IsEmpty;
        }

        public long GetLastProcessMessageId(string subscriberUId)
        {
            // Stays -1 when the proxy is disposed or has no client.
            long resultId = -1;
            if (disposed) return resultId;
            try
            {
                wcfObserverLock.EnterReadLock();
                if (wcfObserver != null) resultId = wcfObserver.GetLastProcessMessageId(subscriberUId);
            }
            finally
            {
                wcfObserverLock.ExitReadLock();
            }

            return resultId;
        }

        /// <summary>
        /// Pure forwarding. The value is not cached locally, so it is lost if there is no client at
        /// the time of the call.
        /// </summary>
        public void SetLastProcessMessage(string subscriberUId, long messageUId)
        {
            if (disposed) return;
            try
            {
                wcfObserverLock.EnterReadLock();
                if (wcfObserver != null) wcfObserver.SetLastProcessMessage(subscriberUId, messageUId);
            }
            finally
            {
                wcfObserverLock.ExitReadLock();
            }
        }

        #endregion

        /// <summary>
        ///     Initialisation that must be invoked by constructor.
        /// </summary>
        private void init()
        {
            ActiveActiveComponentState comp = prioritiser.TopPriorityComponent;
            if (!comp.IsEmpty) createClient(comp.Component);
            // The initial client is created before the handlers are attached, so a change event
            // can only arrive after that client exists.
            prioritiser.ActiveActiveComponentChanged += prioritiser_ActiveActiveComponentChanged;
            prioritiser.CallbacksFailed += prioritiser_CallbacksFailed;
        }

        /// <summary>
        /// Disposes any previous client before assigning the new one, all under the write lock, so
        /// no reader ever sees a disposed client.
        /// </summary>
        private void createClient(ActiveActiveComponent component)
        {
            if (disposed) return;
            // enter possibly old Wcf observer Lock
            try
            {
                wcfObserverLock.EnterWriteLock();

                if (wcfObserver != null)
                {
                    wcfObserver.Dispose();
                }

                wcfObserver = clientCreator(component);

                currentActiveActiveComponent = component;
            }
            finally
            {
                wcfObserverLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Tells the current client to drop every distinct subscriber UId in the local list; for
        /// example, [A:x, A:y, B:x] sends ["A","B"]. The local list is kept so it can be replayed.
        /// This does nothing when the prioritiser's top component is empty.
        /// </summary>
        private void unsubscribeAll()
        {
            if (disposed) return;
            if (!prioritiser.TopPriorityComponent.IsEmpty)
            {
                try
                {
                    wcfObserverLock.EnterWriteLock();
                    if (wcfObserver != null)
                    {
                        log.Debug("Unsubscribing all from old AA component");

                        lock (subscriptionsLock)
                        {
                            string[] subscriberUIdList =
                                subscriptions.Select(s => s.Item1.SubscriberUId).Distinct().ToArray();
                            wcfObserver.UnsubscribeAll(subscriberUIdList);
                        }
                    }
                }
                catch (Exception)
                {
                    // go and try to connect to this AA
                }
                finally
                {
                    wcfObserverLock.ExitWriteLock();
                }
            }
        }

        /// <summary>
        /// The caller must hold subscriptionsLock. Each returned subscription must match a local
        /// entry by SubscriberUId and attribute equality, and each local entry must be matched at
        /// least once. Any miss is logged and makes the result false. For example, local [A:x, B:y]
        /// with returned [A:x] marks [true, false] and warns about B:y.
        /// </summary>
        private bool matchAfterResubscribing(ISubscription[] newSubscriptions,
            ActiveActiveComponent newComponent)
        {
            var result = true;

            var matchedSubscriptions = new bool[subscriptions.Count];

            for (var n = 0; n < newSubscriptions.Length; ++n)
            {
                var newSubscription = newSubscriptions[n];
                // FirstOrDefault always picks the first equal entry, so when two equal local pairs
                // exist, only the first is ever marked and the duplicate is reported as not
                // resubscribed.
                var oldSubscription =
                    subscriptions.FirstOrDefault(
                        s => s.Item1.SubscriberUId == newSubscription.SubscriberUId &&
                        s.Item2.Equals(newSubscription.SubscriptionAttributes));

                if (oldSubscription == null)
                {
                    log.WarnFormat(EventId.ResubscribeSingle, "new subscription not found among old ones {0}:{1} of component={2}",
                        newSubscription.SubscriberUId, newSubscription.SubscriptionAttributes, newComponent);
                    result = false;
                }
                else
                {
                    matchedSubscriptions[subscriptions.IndexOf(oldSubscription)] = true;
                }
            }

            for (var n = 0; n < matchedSubscriptions.Length; ++n)
            {
                if (!matchedSubscriptions[n])
                {
                    var subscription = subscriptions[n];
                    log.WarnFormat(EventId.ResubscribeMultiple, "Failed to resubscribe to {0}:{1} of component={2}", subscription.Item1, subscription.Item2, newComponent);
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Replays every local subscription and all known publishers to the current client in one
        /// call. It does nothing when there are no subscriptions. A null result, or any exception,
        /// is logged and not rethrown.
        /// </summary>
        private void resubscribeAll()
        {
            if (disposed) return;
            try
            {
                wcfObserverLock.EnterWriteLock();

                lock (subscriptionsLock)
                {
                    if (!subscriptions.Any())
                    {
                        log.Debug(
                            () =>
                                String.Format("No need to resubscribe to component={0} because no subscriptions",
                                    currentActiveActiveComponent));
                        return;
                    }

                    // The `as` cast yields null when the client does not implement
                    // IWcfObserverClientResubscriber. The following call then throws, and the
                    // catch below logs it.
                    var wcfObserverClient = wcfObserver as IWcfObserverClientResubscriber;
                    var newSubscriptions = wcfObserverClient.ResubscribeMultipleSubscribers(subscriptions, publishers.Values.ToList());
                    if (newSubscriptions == null)
                    {
                        log.ErrorFormat(EventId.AAResubscribe, "Failed to resubscribe to component={0}", currentActiveActiveComponent);
                        return;
                    }

                    // Success is logged only on a full match. Mismatches are already logged inside
                    // matchAfterResubscribing.
                    if (matchAfterResubscribing(newSubscriptions, currentActiveActiveComponent))
                    {
                        log.InfoFormat("Successfully resubscribed to component={0}", currentActiveActiveComponent);
                    }
                }
            }
            catch (Exception x)
            {
                log.Error(EventId.AAResubscribeError, "Error resubscribing", x);
            }
            finally
            {
                wcfObserverLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Runs the action only when a client exists, holding the read lock so the client cannot be
        /// replaced during the call.
        /// </summary>
        private void performClosingAction(Action action)
        {
            try
            {
                wcfObserverLock.EnterReadLock();
                if (wcfObserver != null) action();
            }
            finally
            {
                wcfObserverLock.ExitReadLock();
            }
        }

        #region Events

        private void prioritiser_ActiveActiveComponentChanged(object sender, ActiveActiveComponentStateChangedEventArgs e)
        {
            if (disposed) return;
            // The work runs on a thread-pool task, so the prioritiser's event call returns without
            // waiting for the reconnect.
            Task.Run(() =>
            {
                // make sure the client is changed before processing callback failure
                try
                {
                    // Holding the write lock across all three steps keeps forwarding calls out
                    // until the new client has the subscriptions replayed.
                    wcfObserverLock.EnterWriteLock();
                    // Reconnects only when the new component is non-empty and not identity-equal
                    // to the old one. A change to an empty component leaves the current client in
                    // place.
                    if (!e.NewActiveComponentState.IsEmpty && !e.NewActiveComponentState.IdentityEquals(e.OldActiveComponentState))
                    {
                        unsubscribeAll();
                        createClient(e.NewActiveComponentState.Component);
                        resubscribeAll();
                    }
                }
                catch (Exception x)
                {
                    log.Error(EventId.AAResubscribeError, "Error resubscribing", x);
                }
                finally
                {
                    wcfObserverLock.ExitWriteLock();
                }
            });
        }

        /// <summary>
        /// Unlike the component-change handler, this runs synchronously on the raising thread and
        /// rebuilds a client for the same component. If no component has been recorded yet, it only
        /// logs the failed callbacks.
        /// </summary>
        private void prioritiser_CallbacksFailed(object sender, string[] callbacks)
        {
            log.WarnFormat("Some callbacks failed: {0}", String.Join(";", callbacks));
            // either the same component did not come back and resubscribe
            // or callbacks on the restarted service failed
            // either way we try to reconnect to the same Active/Active component pair
            if (!currentActiveActiveComponent.IsEmpty)
            {
                try
                {
                    wcfObserverLock.EnterWriteLock();
                    unsubscribeAll();
                    createClient(currentActiveActiveComponent);
                    resubscribeAll();
                }
                catch (Exception x)
                {
                    log.Error(EventId.AAResubscribeError, "Error resubscribing", x);
                }
                finally
                {
                    wcfObserverLock.ExitWriteLock();
                }
            }
        }

        #endregion
    }
}
