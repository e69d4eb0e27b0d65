/*
 * Acts as the client side of a publish/subscribe observer service over WCF by keeping two proxies
 * to the same host and port. The first is a duplex channel whose callback instance is this object;
 * it carries subscribing, resubscribing, publishing and callback re-registration. The second is a
 * plain channel for unsubscribing, publisher registration, queue and last-processed-message calls.
 * Each outgoing call first runs EnsureServerProxy, serializes its payload (binary formatter for
 * subscription data, ASN.1 DER for messages), and turns any exception into a log entry plus
 * OnExceptionThrown, returning a default value instead of throwing. A locked local map from
 * subscriber id to subscriber object and subscription ids is filled by subscribe calls and lets
 * Update route messages pushed back by the server.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;

using Solrovia.Diagnostics;
using Solrovia.Messaging;
using Solrovia.Serialization;

using Solrovia.WcfLib;
using Solrovia.Emcs.MessageBus.ActiveActive;
using Solrovia.Server.Configuration;

namespace Solrovia.Emcs.MessageBus.Wcf
{
    /// <summary>
    /// Observer service client component based on WCF
    /// </summary>
    [CallbackBehavior(ConcurrencyMode = ConcurrencyMode.Single)]
    public class WcfObserverClient : WcfClient<IWcfObserverInternal>, IWcfObserver, IWcfObserverCallback, IWcfObserverClientResubscriber
    {
        #region static

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        #endregion

        #region privates

        // proxy to second server channel
        private IWcfObserverInternal2 serverProxy2;
        /// <summary>
        /// Communication object of the second channel, kept beside serverProxy2 so GetChannelState
        /// can report its state and TerminateChannel can close it; both fields are set to null
        /// together when that channel is terminated.
        /// </summary>
        private IWcfObserverInternal2 channel2;
        /// <summary>
        /// Guards every read and change of the subscribers map; the map itself is concurrent, but
        /// the HashSet inside each entry is not synchronized, and the check-then-write steps in the
        /// helpers must happen as one unit.
        /// </summary>
        private readonly object subscribersLock = new object();

        /// <summary>
        /// Keyed by SubscriberUId; each value pairs the subscriber object that receives Update
        /// callbacks with the server-assigned subscription ids. An entry may hold an empty set when
        /// a subscriber was added with no id.
        /// </summary>
        readonly IDictionary<string, Tuple<ISubscriber, HashSet<long>>> subscribers =
            new ConcurrentDictionary<string, Tuple<ISubscriber, HashSet<long>>>();

        #endregion

        public WcfObserverClient(ActiveActiveComponent activeActiveComponent)
            : base(activeActiveComponent.Address, activeActiveComponent.Port)
        {
            ReliableAndOrderedSession = false;
            // After the base class rebuilds the channel, this handler tells the server about the
            // callback again so pushed messages keep arriving.
            ChannelRecreated += WcfObserverClient_ChannelRecreated;
        }

        /// <summary>
        /// Returns null when no proxy can be obtained or when any step fails; the local map is
        /// updated only after the server has returned and its reply has been deserialized.
        /// </summary>
        public ISubscription Subscribe(ISubscriber subscriber, SubscriptionAttributes subscriptionAttributes, bool loadMessages)
        {
            log.InfoFormat("Client Subscribe {0} {1} {2} {3}", serverToString(), subscriber.SubscriberUId, subscriber.SubscriberAddress, subscriptionAttributes.FirstSubscriptionAttribute);

            ISubscription retValue = null;
            try
            {
                if (!EnsureServerProxy())
                {
                    return null;
                }

                // The subscriber's own address is replaced by this component's identification, so
                // the server sends callbacks to this client rather than to whatever address the
                // subscriber carried.
                var subscriberInfo = new SubscriberInfo(subscriber) { SubscriberAddress = ComponentIdentification.String() };
                var subscribePayload = new SubscribePayload(subscriberInfo, subscriptionAttributes);
                byte[] arg1 = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(subscribePayload);

                byte[] subscriptionByteArray = ServerProxyInstance.Subscribe(arg1, loadMessages);
                retValue = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<ISubscription>(subscriptionByteArray);

                // Records the new id under the subscriber so later Update callbacks for this
                // SubscriberUId can be delivered.
                addSubscription(subscriber, retValue.SubscriptionId);
            }
            catch (FaultException e)
            {
                log.ErrorFormat("{0} {1} - failed to subscribe - {2}", serverToString(), subscriber.SubscriberUId, e.Message);
                OnExceptionThrown(e);
            }
            catch (Exception e)
            {
                log.ErrorFormat("{0} {1} - failed to subscribe - {2}", serverToString(), subscriber.SubscriberUId, e.Message);
                OnExceptionThrown(e);
            }

            return retValue;
        }

        /// <summary>
        /// Sends all attribute sets for one subscriber in a single call. When the proxy is
        /// unavailable or the call fails before deserialization, the result is an array of the
        /// requested length filled with nulls; for three attribute sets, that is three nulls.
        /// </summary>
        public ISubscription[] ResubscribeSingleSubscriber(ISubscriber subscriber, SubscriptionAttributes[] subscriptionAttributesArray, bool loadMessages)
        {
            log.InfoFormat("Client Resubscribe Single {0} {1} {2}", serverToString(), subscriber.SubscriberUId, subscriber.SubscriberAddress);
            foreach (SubscriptionAttributes sa in subscriptionAttributesArray)
                log.InfoFormat("  {0}", sa.FirstSubscriptionAttribute);

            var retValue = new ISubscription[subscriptionAttributesArray.Length];
            try
            {
                if (!EnsureServerProxy())
                {
                    return retValue;
                }

                var subscriberInfo = new SubscriberInfo(subscriber) { SubscriberAddress = ComponentIdentification.String() };
                var subscribePayload = new SubscribePayload(subscriberInfo, subscriptionAttributesArray);
                byte[] buffer = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(subscribePayload);

                byte[] subscriptionsByteArray = ServerProxyInstance.ResubscribeSingleSubscriber(buffer, loadMessages);
                retValue = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<ISubscription[]>(subscriptionsByteArray);

                // Replaces, rather than adds to, the subscriber's local id set, so ids from
                // earlier subscriptions that the server did not return are dropped.
                replaceSubscriptions(subscriber, retValue.Select(s => s.SubscriptionId).ToArray());
            }
            catch (FaultException e)
            {
                log.ErrorFormat("{0} {1} - failed to subscribe - {2}", serverToString(), subscriber.SubscriberUId, e.Message);
                OnExceptionThrown(e);
            }
            catch (Exception e)
            {
                log.ErrorFormat("{0} {1} - failed to subscribe - {2}", serverToString(), subscriber.SubscriberUId, e.Message);
                OnExceptionThrown(e);
            }

            return retValue;
        }

        /// <summary>
        /// Goes through the second channel. The local entry is removed only after the server call
        /// returns without an exception, so a failed call leaves the subscriber routable.
        /// </summary>
        public void Unsubscribe(string subscriberUId)
        {
            log.InfoFormat("Client Unsubscribe {0} {1}", serverToString(), subscriberUId);
            try
            {
                if (!EnsureServerProxy())
                {
                    return;
                }

                this.serverProxy2.Unsubscribe(subscriberUId);
                removeSubscriber(subscriberUId);
            }
            catch (FaultException e)
            {
                log.ErrorFormat("{0} {1} - failed to unsubscribe - {2}", serverToString(), subscriberUId, e.Message);
                OnExceptionThrown(e);
            }
            catch (Exception e)
            {
                log.ErrorFormat("{0} {1} - failed to unsubscribe - {2}", serverToString(), subscriberUId, e.Message);
                OnExceptionThrown(e);
            }
        }

        /// <summary>
        /// Returns the server's result, or false when the proxy is unavailable or the call fails.
        /// </summary>
        public bool UnsubscribeAll(string[] subscriberUIds)
        {
            bool retValue = false;
            foreach (var id in subscriberUIds)
            {
                var localId = id;
                log.InfoFormat("Client Unsubscribe {0} {1}", serverToString(), localId);
            }

            try
            {
                if (!EnsureServerProxy())
                {
                    // The finally block still runs after this return, so local entries are dropped
                    // even when the server was never reached.
                    return false;
                }

                retValue = this.serverProxy2.UnsubscribeAll(subscriberUIds);
            }
            catch (FaultException e)
            {
                log.ErrorFormat("{0} - failed to unsubscribe all - {1}", serverToString(), e.Message);
                OnExceptionThrown(e);
            }
            catch (Exception e)
            {
                log.ErrorFormat("{0} - failed to unsubscribe all - {1}", serverToString(), e.Message);
                OnExceptionThrown(e);
            }
            finally
            {
                // Local entries are removed whatever the server outcome, unlike the single
                // Unsubscribe, which keeps them on failure.
                foreach (var id in subscriberUIds)
                    removeSubscriber(id);
            }

            return retValue;
        }

        /// <summary>
        /// Same order as Unsubscribe: server call first, local removal only if that call succeeds.
        /// </summary>
        public void UnsubscribePermanentSubscriber(string subscriberUId)
        {
            log.InfoFormat("Client UnsubscribePermanentSubscriber {0} {1}", serverToString(), subscriberUId);
            try
            {
                if (!EnsureServerProxy())
                {
                    return;
                }

                serverProxy2.UnsubscribePermanentSubscriber(subscriberUId);
                removeSubscriber(subscriberUId);
            }
            catch (FaultException e)
            {
                log.ErrorFormat("{0} {1} - failed to unsubscribe permanent subscriber - {2}", serverToString(), subscriberUId, e.Message);
                OnExceptionThrown(e);
            }
            catch (Exception e)
            {
                log.ErrorFormat("{0} {1} - failed to unsubscribe permanent subscriber - {2}", serverToString(), subscriberUId, e.Message);
                OnExceptionThrown(e);
            }
        }

        /// <summary>
        /// The subscriptions travel to the server as one binary-formatted array. Locally, only
        /// their ids are removed, and the subscriber entry itself disappears once its id set
        /// becomes empty.
        /// </summary>
        public void UnsubscribeFromSetOfSubscriptions(string subscriberUId, ISubscription[] subscriptions)
        {
            log.InfoFormat("Client UnsubscribeFromSetOfSubscriptions {0} {1}", serverToString(), subscriberUId);
            try
            {
                if (!EnsureServerProxy())
                {
                    return;
                }

                var payloadAsBytes = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(subscriptions);
                serverProxy2.UnsubscribeFromSetOfSubscriptions(subscriberUId, payloadAsBytes);
                removeSubscriptions(subscriberUId, subscriptions.Select(s => s.SubscriptionId).ToArray());
            }
            catch (FaultException e)
            {
                log.ErrorFormat("{0} {1} - failed to UnsubscribeFromSetOfSubscriptions - {2}", serverToString(), subscriberUId, e.Message);
                OnExceptionThrown(e);
            }
            catch (Exception e)
            {
                log.ErrorFormat("{0} {1} - failed to UnsubscribeFromSetOfSubscriptions - {2}", serverToString(), subscriberUId, e.Message);
                OnExceptionThrown(e);
            }
        }

        /// <summary>
        /// Affects only server-side queues; the local subscriber map is left as it is.
        /// </summary>
        public void EmptySubscriberQueues(string subscriberUId)
        {
            log.InfoFormat("Client EmptySubscriberQueues {0} {1}", serverToString(), subscriberUId);
            try
            {
                if (!EnsureServerProxy())
                {
                    return;
                }

                serverProxy2.EmptySubscriberQueues(subscriberUId);
            }
            catch (FaultException e)
            {
                log.ErrorFormat("{0} {1} - failed to EmptySubscriberQueues - {2}", serverToString(), subscriberUId, e.Message);
                OnExceptionThrown(e);
            }
            catch (Exception e)
            {
                log.ErrorFormat("{0} {1} - failed to EmptySubscriberQueues - {2}", serverToString(), subscriberUId, e.Message);
                OnExceptionThrown(e);
            }
        }

        /// <summary>
        /// Asks the server rather than the local map. A failure also yields false, so callers
        /// cannot tell "not subscribed" from "could not ask".
        /// </summary>
        public bool IsSubscribed(string subscriberUId)
        {
            bool isSubscribed = false;
            try
            {
                if (!EnsureServerProxy())
                {
                    return false;
                }

                isSubscribed = this.serverProxy2.IsSubscribed(subscriberUId);
            }
            catch (FaultException e)
            {
                log.ErrorFormat("{0} {1} - failed to call IsSubscribed - {2}", serverToString(), subscriberUId, e.Message);
                OnExceptionThrown(e);
            }
            catch (Exception e)
            {
                log.ErrorFormat("{0} {1} - failed to call IsSubscribed - {2}", serverToString(), subscriberUId, e.Message);
                OnExceptionThrown(e);
            }
            return isSubscribed;
        }

        /// <summary>
        /// Returns true only when a proxy was available and the publish call returned without an
        /// exception. The message is serialized with the ASN.1 DER formatter, not the binary
        /// formatter used for subscription payloads.
        /// </summary>
        public virtual bool Notify(string publisherUId, IMessage message)
        {
            log.Debug(() => (string.Format("Client Notify {0} {1} {2}", serverToString(), publisherUId, message.AsString())));

            bool retValue = false;
            try
            {
                if (EnsureServerProxy())
                {
                    // The debug log at the top uses a lambda, so AsString is evaluated only when
                    // debug logging is on; the error paths call it eagerly.
                    byte[] payload = message.SerializeMessageUsingAsn1DerFormatter();
                    ServerProxyInstance.Notify(publisherUId, payload);
                    retValue = true;
                }
            }
            catch (FaultException e)
            {
                log.ErrorFormat("{0} {1} {2} - failed to Notify - {3}", serverToString(), publisherUId, message.AsString(), e.Message);
                OnExceptionThrown(e);
            }
            catch (Exception e)
            {
                log.ErrorFormat("{0} {1} {2} - failed to Notify - {3}", serverToString(), publisherUId, message.AsString(), e.Message);
                OnExceptionThrown(e);
            }
            return retValue;
        }

        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public void RegisterPublisher(PublisherInfo publisherInfo)
        {
            try
            {
                if (!EnsureServerProxy())
                {
                    return;
                }

                // Publisher registration goes through the second channel; no local state records
                // registered publishers.
                serverProxy2.RegisterPublisher(publisherInfo);
            }
            catch (FaultException e)
            {
                log.ErrorFormat("{0} {1} - failed to RegisterPublisher - {2}", serverToString(), publisherInfo.PublisherUId, e.Message);
                OnExceptionThrown(e);
            }
            catch (Exception e)
            {
                log.ErrorFormat("{0} {1} - failed to RegisterPublisher - {2}", serverToString(), publisherInfo.PublisherUId, e.Message);
                OnExceptionThrown(e);
            }
        }

        public void UnregisterPublisher(string publisherUId)
        {
            try
            {
                if (!EnsureServerProxy())
                {
                    return;
                }

                serverProxy2.UnregisterPublisher(publisherUId);
            }
            catch (FaultException e)
            {
                log.ErrorFormat("{0} {1} - failed to UnregisterPublisher - {2}", serverToString(), publisherUId, e.Message);
                OnExceptionThrown(e);
            }
            catch (Exception e)
            {
                log.ErrorFormat("{0} {1} - failed to UnregisterPublisher - {2}", serverToString(), publisherUId, e.Message);
                OnExceptionThrown(e);
            }
        }

        /// <summary>
        /// Returns -1 both when the proxy is unavailable and when the call fails, so -1 cannot be
        /// told apart from a stored value of -1.
        /// </summary>
        public long GetLastProcessMessageId(string subscriberUId)
        {
            long retValue = -1;
            try
            {
                if (EnsureServerProxy())
                    retValue = this.serverProxy2.GetLastProcessMessageId(subscriberUId);
            }
            catch (FaultException e)
            {
                log.ErrorFormat("{0} {1} - failed to call IsSubscribed - {2}", serverToString(), subscriberUId, e.Message);
                OnExceptionThrown(e);
            }
            catch (Exception e)
            {
                log.ErrorFormat("{0} {1} - failed to call IsSubscribed - {2}", serverToString(), subscriberUId, e.Message);
                OnExceptionThrown(e);
            }
            return retValue;
        }

        public void SetLastProcessMessage(string subscriberUId, long messageUId)
        {
            try
            {
                if (!EnsureServerProxy())
                {
                    return;
                }

                serverProxy2.SetLastProcessMessage(subscriberUId, messageUId);
            }
            catch (FaultException e)
            {
                log.ErrorFormat("{0} {1} - failed to call IsSubscribed - {2}", serverToString(), subscriberUId, e.Message);
                OnExceptionThrown(e);
            }
            catch (Exception e)
            {
                log.ErrorFormat("{0} {1} - failed to call IsSubscribed - {2}", serverToString(), subscriberUId, e.Message);
                OnExceptionThrown(e);
            }
        }

        /// <summary>
        /// Callback the server invokes on the duplex channel for each pushed message. The return
        /// value is an UpdateStatus cast to int: the subscriber's own status on delivery,
        /// SubscriberNotFound when the id is not in the local map, and Failed on any exception,
        /// including deserialization errors. The class's single-concurrency callback behavior means
        /// these calls are handled one at a time.
        /// </summary>
        public int Update(string subscriberUId, long messageUId, byte[] messageAsBytes, string[] subscriptionAttributeNames)
        {
            int retValue;
            try
            {
                IMessage message = messageAsBytes.DeserializeMessageUsingAsn1DerFormatter();
                // The message is deserialized before the lookup, so a corrupt payload reports
                // Failed even for an unknown subscriber.
                ISubscriber subscriber = getSubscriber(subscriberUId);
                if (subscriber != null)
                {
                    // Subclass hook that runs before logging and delivery, so any change it makes
                    // to the message is what the subscriber sees.
                    ProcessMessageBeforeUpdate(message);

                    log.Debug(
                        () => string.Format(
                            "Client Update {0} {1} {2} {3} {4}",
                            serverToString(),
                            subscriberUId,
                            subscriber.SubscriberAddress,
                            message.AsString(),
                            message.QueuedMessageCount));
                    // Delivery happens inside a disposable WcfStat scope tagged as an incoming
                    // call named "Update." plus the subscriber id, with this client's host, port
                    // and the Update method attached.
                    using (
                        WcfStat.Wrap(
                            WcfStat.CallType.Incoming,
                            typeof(IWcfObserverCallback),
                            "Update." + subscriberUId,
                            log,
                            new WcfStat.ClientExtraData(HostName, ServerPort, typeof(IWcfObserverCallback).GetMethod("Update"))))
                    {
                        retValue = (int)subscriber.Update(messageUId, message, subscriptionAttributeNames);
                    }

                    // Runs only after a successful delivery; the not-found and failure paths
                    // return without it.
                    WcfDelayManager.Wait();
                }
                else
                {
                    log.WarnFormat("Client Update - subscriber not found {0} {1} {2}", serverToString(), subscriberUId, message.AsString());
                    retValue = (int)UpdateStatus.SubscriberNotFound;
                }
            }
            catch (FaultException e)
            {
                log.ErrorFormat("{0} {1} - failed to Update - {2}", serverToString(), subscriberUId, e.Message);
                OnExceptionThrown(e);
                retValue = (int)UpdateStatus.Failed;
            }
            catch (Exception e)
            {
                log.ErrorFormat("{0} {1} - failed to Update - {2}", serverToString(), subscriberUId, e.Message);
                OnExceptionThrown(e);
                retValue = (int)UpdateStatus.Failed;
            }

            return retValue;
        }

        /// <summary>
        /// Rebuilds the whole local map under the lock. The map is cleared, each subscriber is
        /// registered with no ids, the server is called, and then the returned ids are attached.
        /// The lock is held across the server call, so Update lookups wait until it finishes;
        /// because the lock is reentrant, the nested helper calls still run. If the proxy is
        /// unavailable, the map is left empty and null is returned.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public ISubscription[] ResubscribeMultipleSubscribers(IList<Tuple<ISubscriber, SubscriptionAttributes>> subscriptionInfos, IList<PublisherInfo> publishers)
        {
            ISubscription[] retValue = null;

            lock (subscribersLock)
            {
                // setup our internal subscribers
                subscribers.Clear();
                try
                {
                    if (!EnsureServerProxy())
                    {
                        log.ErrorFormat("{0} - failed to resubscribe - no server proxy", serverToString());
                        return null;
                    }

                    foreach (var subscriptionInfo in subscriptionInfos)
                    {
                        var localSubscriptionInfo = subscriptionInfo;
                        // Registering each subscriber before the server call means the lookup
                        // after the reply can find the subscriber object for every returned
                        // subscription.
                        addSubscription(subscriptionInfo.Item1);

                        log.InfoFormat("Client Resubscribe Multiple {0} {1} {2} {3}", serverToString(), localSubscriptionInfo.Item1.SubscriberUId, ComponentIdentification.String(), localSubscriptionInfo.Item2.FirstSubscriptionAttribute);
                    }

                    // As in Subscribe, every subscriber's address is replaced by this component's
                    // identification before sending.
                    var infos = subscriptionInfos.Select(s => new Tuple<SubscriberInfo, SubscriptionAttributes>(new SubscriberInfo(s.Item1) { SubscriberAddress = ComponentIdentification.String() }, s.Item2)).ToList();

                    Tuple<IList<Tuple<SubscriberInfo, SubscriptionAttributes>>, IList<PublisherInfo>> payload = new Tuple<IList<Tuple<SubscriberInfo, SubscriptionAttributes>>, IList<PublisherInfo>>(infos, publishers);
                    var payloadAsBytes = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(payload);

                    var retValueBytes = ServerProxyInstance.ResubscribeMultipleSubscribers(payloadAsBytes);
                    retValue = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<ISubscription[]>(retValueBytes);

                    foreach (var subscription in retValue)
                    {
                        // The indexer throws if the server returns a subscription for an id that
                        // was not in the request; that exception is caught below, leaving the ids
                        // attached so far in place.
                        var subscriber = subscribers[subscription.SubscriberUId].Item1;
                        addSubscription(subscriber, subscription.SubscriptionId);
                    }
                }
                catch (FaultException e)
                {
                    log.ErrorFormat("{0} - failed to resubscribe - {1}", serverToString(), e.Message);
                    OnExceptionThrown(e);
                }
                catch (Exception e)
                {
                    log.ErrorFormat("{0} - failed to resubscribe - {1}", serverToString(), e.Message);
                    OnExceptionThrown(e);
                }
            }

            return retValue;
        }

        /// <summary>
        /// Builds both proxies for one connection. The first uses a DuplexChannelFactory with an
        /// InstanceContext wrapping this object, so server callbacks land on Update. The second
        /// uses a plain ChannelFactory with its own standard binding and endpoint for the
        /// IWcfObserverInternal2 contract, reusing the same SendTimeout.
        /// </summary>
        protected override void CreateServerProxy(Binding binding, EndpointAddress endPoint)
        {
            log.InfoFormat("Starting WCF client (observer) for {0}", WcfCommon.FormUri(HostName, ServerPort, typeof(IWcfObserverInternal)));
            InstanceContext instanceContext = new InstanceContext(this);
            var dlg = new DuplexChannelFactory<IWcfObserverInternal>(instanceContext, binding, endPoint);

            // The base class's ChannelSetter stores the duplex channel, and the lambda stores its
            // proxy as ServerProxyInstance.
            CreateServerProxy(dlg, ChannelSetter, proxy => ServerProxyInstance = proxy);

            log.InfoFormat("Starting WCF client (observer) for {0}", WcfCommon.FormUri(HostName, ServerPort, typeof(IWcfObserverInternal2)));
            var binding2 = WcfCommon.CreateStandardBinding(false, this.SendTimeout);
            var endPoint2 = WcfCommon.GetServerEndPoint(HostName, ServerPort, typeof(IWcfObserverInternal2));
            ChannelFactory<IWcfObserverInternal2> dlg2 = new ChannelFactory<IWcfObserverInternal2>(binding2, endPoint2);

            // The second channel and proxy go into this class's own fields, which the base class
            // does not track for itself.
            CreateServerProxy(dlg2, channel1 => channel2 = channel1, proxy => serverProxy2 = proxy);
        }
        
        /// <summary>
        /// Empty by default; subclasses override it to inspect or change a message just before it
        /// reaches the subscriber.
        /// </summary>
        protected virtual void ProcessMessageBeforeUpdate(IMessage message)
        {
        }

        /// <summary>
        /// Holds the write lock so neither channel can be replaced mid-check. The base state is
        /// returned unless it is NotSet, in which case the second channel's state is reported.
        /// </summary>
        public override WcfChannelState GetChannelState()
        {
            try
            {
                ServerProxyLock.EnterWriteLock();
                WcfChannelState retValue = base.GetChannelState();
                if (retValue != WcfChannelState.NotSet)
                    return retValue;
                return GetChannelState(channel2);
            }
            finally
            {
                ServerProxyLock.ExitWriteLock();
            }
        }

        protected override void TerminateChannel(Action<ICommunicationObject> terminateAction)
        {
            base.TerminateChannel(terminateAction);
            // After the base channel is terminated, the second channel goes through the same
            // action and handlers, and the last callback clears both of its fields so the next
            // EnsureServerProxy must build them again.
            base.TerminateChannel(channel2, terminateAction, WcfClientFaulted, WcfChannelClosed, () => { this.channel2 = null; this.serverProxy2 = null; });
        }

        /// <summary>
        /// Sends this component's identification over the duplex proxy. A failure is only logged,
        /// so a recreated channel may stay without callbacks until something else re-registers
        /// them.
        /// </summary>
        void WcfObserverClient_ChannelRecreated(object sender, EventArgs e)
        {
            // The client no longer knows the callback url.
            // If we update the subscribers to reestablish the callbacks again, then this
            // sets up the client side object to be notified again

            try
            {
                ServerProxyInstance.NotifyClientCallbackChanged(ComponentIdentification.String());
            }
            catch (Exception ex)
            {
                // The error is logged inside a scope that turns off stack output for verbose
                // exceptions.
                using (SolroviaLogger.DisableLoggingStackForVerboseExceptions())
                {
                    log.Error("failed to notify new callback", ex);
                }
            }
        }

        #region Dispose

        /// <summary>
        /// Adds no disposal of its own; all channel cleanup is left to the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
            }

            base.Dispose(disposing);
        }

        #endregion

        #region Common component local functions

        /// <summary>
        /// Formats the server as "host:port" with the invariant culture, used as the prefix of
        /// every log line here; for example, host "srv" and port 8080 give "srv:8080".
        /// </summary>
        private string serverToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0}:{1}", HostName, ServerPort);
        }

        #endregion

        #region Subscriber helpers

        /// <summary>
        /// Returns null when the id is unknown; Update turns that null into SubscriberNotFound.
        /// </summary>
        private ISubscriber getSubscriber(string subscriberUId)
        {
            lock (subscribersLock)
            {
                Tuple<ISubscriber, HashSet<long>> subscriber;
                if (!subscribers.TryGetValue(subscriberUId, out subscriber))
                {
                    return null;
                }

                return subscriber.Item1;
            }
        }

        /// <summary>
        /// Keeps any existing id set but always stores the passed subscriber object, replacing an
        /// older one with the same id. An id of 0 registers the subscriber without adding an id: an
        /// entry (A, {5}) with addSubscription(A2, 7) becomes (A2, {5, 7}), and with
        /// addSubscription(A2) it becomes (A2, {5}).
        /// </summary>
        private void addSubscription(ISubscriber subscriber, long subscriptionId = 0)
        {
            lock (subscribersLock)
            {
                Tuple<ISubscriber, HashSet<long>> subscriptions;
                if (!subscribers.TryGetValue(subscriber.SubscriberUId, out subscriptions))
                {
                    subscriptions = new Tuple<ISubscriber, HashSet<long>>(subscriber, new HashSet<long>());
                }
                else
                {
                    subscriptions = new Tuple<ISubscriber, HashSet<long>>(subscriber, subscriptions.Item2);
                }

                if (subscriptionId != 0)
                    subscriptions.Item2.Add(subscriptionId);

                subscribers[subscriber.SubscriberUId] = subscriptions;
            }
        }

        /// <summary>
        /// Drops the old entry and builds a fresh set; duplicate ids in the input collapse, so [4,
        /// 4, 9] gives {4, 9}.
        /// </summary>
        private void replaceSubscriptions(ISubscriber subscriber, long[] subscriptionIds)
        {
            lock (subscribersLock)
            {
                subscribers.Remove(subscriber.SubscriberUId);
                var subscriptions = new Tuple<ISubscriber, HashSet<long>>(subscriber, new HashSet<long>());
                foreach (var id in subscriptionIds)
                    subscriptions.Item2.Add(id);

                subscribers[subscriber.SubscriberUId] = subscriptions;
            }
        }

        /// <summary>
        /// Warns for a missing subscriber or id but goes on with the rest. The entry is dropped
        /// when its set ends up empty: {3, 4} minus [3] leaves {4}, and then minus [4] removes the
        /// subscriber. An entry that already had an empty set is removed even if none of the given
        /// ids matched.
        /// </summary>
        private void removeSubscriptions(string subscriberUId, long[] subscriptionIds)
        {
            lock (subscribersLock)
            {
                Tuple<ISubscriber, HashSet<long>> subscriptions;
                if (!subscribers.TryGetValue(subscriberUId, out subscriptions))
                {
                    log.WarnFormat("Subscriber to remove subscription from ({0}) not found", subscriberUId);
                }
                else
                {
                    foreach (var id in subscriptionIds)
                    {
                        if (!subscriptions.Item2.Remove(id))
                            log.WarnFormat("Subscriber={0}: subscription to remove({1}) not found", subscriberUId, id);
                    }

                    if (subscriptions.Item2.Count == 0)
                        subscribers.Remove(subscriberUId);
                }
            }
        }

        /// <summary>
        /// Removes the subscriber with all its ids at once; an unknown id only produces a warning.
        /// </summary>
        private void removeSubscriber(string subscriberUId)
        {
            lock (subscribersLock)
            {
                if (!subscribers.Remove(subscriberUId))
                {
                    log.WarnFormat("Subscriber to remove ({0}) not found", subscriberUId);
                }
            }
        }
        #endregion
    }
}
