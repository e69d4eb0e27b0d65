/*
 * Exposes an event service to remote components over WCF, turning each incoming byte-array or
 * string call into a call on the injected event service. The constructor opens one service host
 * per observer contract on the same address and port and registers the second contract as a local
 * host. Subscribe and resubscribe calls first record the caller's duplex callback channel under
 * the subscriber's address in the shared component-callback registry, then build a WcfSubscriber
 * around it. When the ping component reports a client inactive, that address's callback entry is
 * cleared. Dispose detaches that handler and shuts both hosts down.
 */
using System.Globalization;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Server.ActiveActive;
using Solrovia.Server.Configuration;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using Solrovia.Messaging;
using Solrovia.Serialization;
using Solrovia.WcfLib;

namespace Solrovia.Emcs.MessageBus.Wcf
{
    /// <summary>
    /// IWcfObserver interface for EMCS/sharp
    /// </summary>
    [ServiceBehavior(
        InstanceContextMode = InstanceContextMode.Single,
        ConcurrencyMode = ConcurrencyMode.Single,
        IncludeExceptionDetailInFaults = true)]
    [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
    public class WcfObserverHost :
        IWcfObserverInternal,
        IWcfObserverInternal2,
        IDisposable
    {
        /// <summary>
        /// Shared by every instance; the logger name comes from the declaring type found by
        /// reflection.
        /// </summary>
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodInfo.GetCurrentMethod().DeclaringType);
        private readonly IEventService eventService;
        private readonly IServerPingComponent pingComponent;

        /// <summary>
        /// Held only so that Dispose can release the host it wraps.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        private readonly WcfHost<IWcfObserverInternal> observerInternalServiceHost;

        /// <summary>
        /// Created with InitHost for the second contract on the same address and port; Dispose
        /// closes it.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1823:AvoidUnusedPrivateFields")]
        private readonly ServiceHost observerInternal2ServiceHost;

        /// <summary>
        /// Static lock taken by ResubscribeMultipleSubscribers. Each constructor call replaces it
        /// with a new object.
        /// </summary>
        public static object Sync { get; private set; }

        /// <summary>
        /// The second host and the local registration both use the given port. The registration
        /// takes its address from the configured server section, not from the address argument.
        /// </summary>
        public WcfObserverHost( string address, int port, IEventService eventService, IServerPingComponent pingComponent )
        {
            this.eventService = eventService;
            this.pingComponent = pingComponent;
            Sync = new object();

            observerInternalServiceHost = new WcfHost<IWcfObserverInternal>(address, port, this, false, false);
            observerInternal2ServiceHost = WcfHost<IWcfObserverInternal>.InitHost<IWcfObserverInternal2>(address, port, this, false);

            // Done after both hosts are created and before the inactivity handler is attached.
            WcfCommon.RegisterLocalHost<IWcfObserverInternal2>(WcfSection.Current.Server.Address, port, this); // Register the EMCS/sharp host

            pingComponent.ClientInactive += pingComponent_ClientInactive;
        }

        /// <summary>
        /// Clears the stored callback for the inactive address by setting it to null; subscriptions
        /// held by the event service are not touched here.
        /// </summary>
        private void pingComponent_ClientInactive(object sender, BaseLogicalAddress componentAddress)
        {
            var componentAddressAsString = componentAddress.ToString();
            log.WarnFormat(CultureInfo.CurrentCulture, "Client {0} inactive - wiping out subscribers", componentAddressAsString);
            EmcsComponentCallbacks.Instance.SetCallback(componentAddressAsString, null);
        }

        #region IWcfObserverInternal Members

        /// <summary>
        /// Reads only the first entry of SubscriptionAttributes, for both the log and the
        /// subscription. An empty list makes First throw before anything is registered, and later
        /// entries are ignored.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#")]
        public byte[] Subscribe(byte[] subscribePayloadAsBytes, bool loadMessages)
        {
            var subscribePayload = subscribePayloadAsBytes.DeserializeFromByteArrayUsingBinaryFormatter<SubscribePayload>();

            log.InfoFormat( CultureInfo.CurrentCulture, "Host Subscribe {0} {1} {2} {3}",
                            subscribePayload.Subscriber.SubscriberUId,
                            subscribePayload.Subscriber.SubscriberAddress,
                            subscribePayload.SubscriptionAttributes.First().FirstSubscriptionAttribute,
                            loadMessages
                          );

            // Must run inside a WCF operation, because updateCallback reads
            // OperationContext.Current to get the caller's channel.
            updateCallback(subscribePayload.Subscriber.SubscriberAddress);        

            var subscriber = new WcfSubscriber( subscribePayload.Subscriber, pingComponent );
            var subscribeResult = eventService.Subscribe( subscriber, subscribePayload.SubscriptionAttributes.First(), loadMessages );

            // The result is returned binary-formatted, so the caller has to deserialize it with
            // the same formatter.
            var buffer = subscribeResult.SerializeToByteArrayUsingBinaryFormatter();

            return buffer;
        }
        /// <summary>
        /// Unlike Subscribe, this passes the whole attribute list to eventService.Resubscribe in
        /// one call.
        /// </summary>
        [SuppressMessage( "Microsoft.Naming", "CA1725:ParameterNamesShouldMatchBaseDeclaration", MessageId = "0#" )]
        public byte[] ResubscribeSingleSubscriber(byte[] subscribePayloadAsBytes, bool loadMessages)
        {
            var subscribePayload = subscribePayloadAsBytes.DeserializeFromByteArrayUsingBinaryFormatter<SubscribePayload>();

            log.InfoFormat( CultureInfo.CurrentCulture, "Host Resubscribe Single {0} {1} {2}",
                            subscribePayload.Subscriber.SubscriberUId,
                            subscribePayload.Subscriber.SubscriberAddress,
                            loadMessages
                          );
            
            foreach ( var subscription in subscribePayload.SubscriptionAttributes )
                log.InfoFormat( CultureInfo.CurrentCulture, "  {0}", subscription.FirstSubscriptionAttribute, loadMessages );

            updateCallback(subscribePayload.Subscriber.SubscriberAddress);

            var subscriber = new WcfSubscriber( subscribePayload.Subscriber, pingComponent );
            var subscribeResult = eventService.Resubscribe( subscriber, subscribePayload.SubscriptionAttributes, loadMessages );

            var buffer = subscribeResult.SerializeToByteArrayUsingBinaryFormatter();

            return buffer;
        }

        /// <summary>
        /// Payloads are ASN.1 DER encoded rather than binary-formatted. Any exception from decoding
        /// or from the event service is logged and swallowed, so the caller gets no error.
        /// </summary>
        public void Notify(string publisherUId, byte[] messageAsBytes)
        {
            try
            {
                IMessage message = messageAsBytes.DeserializeMessageUsingAsn1DerFormatter();

                // The text is built inside a delegate and formatted only if the logger calls it.
                log.Debug(() => String.Format(CultureInfo.CurrentCulture,
                                "Host Notify {0}:{1}", publisherUId, message.AsString()));
            
                eventService.Notify( publisherUId, message );
            }
            catch ( Exception exception )
            {
                log.Error( "Failed to notify", exception );
            }
        }

        /// <summary>
        /// Item1 of the payload pairs each subscriber with one attribute set, and Item2 lists
        /// publishers to register again. The lock serializes concurrent batch calls that share
        /// Sync.
        /// </summary>
        public byte[] ResubscribeMultipleSubscribers(byte[] payloadAsBytes)
        {
            lock ( Sync )
            {
                IWcfObserverCallback callback = null;

                var payload = payloadAsBytes.DeserializeFromByteArrayUsingBinaryFormatter
                    <Tuple<IList<Tuple<SubscriberInfo, SubscriptionAttributes>>,
                            IList<PublisherInfo>>>();

                IList<ISubscription> subscribeResultList = new List<ISubscription>();
                foreach ( var tuple in payload.Item1 )
                {
                    log.InfoFormat( CultureInfo.CurrentCulture, "Host Resubscribe Multiple {0} {1} {2}",
                                    tuple.Item1.SubscriberUId,
                                    tuple.Item1.SubscriberAddress,
                                    tuple.Item2.FirstSubscriptionAttribute
                                );

                    // The callback is refreshed only for the first subscriber's address. For
                    // entries with addresses A, A, B, only A's callback is updated, and B keeps
                    // whatever was stored before.
                    if ( null == callback )
                        callback = updateCallback( tuple.Item1.SubscriberAddress );

                    var subscriber = new WcfSubscriber( tuple.Item1, pingComponent );
                    // Batch resubscription always asks the event service to load messages; there
                    // is no per-call flag.
                    subscribeResultList.Add( eventService.Subscribe( subscriber, tuple.Item2, true ) );
                }
            
                var subscribeResultArray = subscribeResultList.ToArray();
                
                // The results are serialized before publishers are registered again, so publisher
                // registration cannot change the returned buffer.
                var buffer = subscribeResultArray.SerializeToByteArrayUsingBinaryFormatter();
            
                foreach ( var p in payload.Item2 )
                {
                    log.InfoFormat( CultureInfo.CurrentCulture, "Host ReregisterPublisher {0} {1}", p.PublisherName, p.PublisherUId );

                    eventService.RegisterPublisher( p );
                }

                return buffer;
            }
        }

       

        /// <summary>
        /// Lets a client that has opened a new channel replace its stored callback without
        /// subscribing again.
        /// </summary>
        public void NotifyClientCallbackChanged(string componentAddress)
        {
            log.InfoFormat( CultureInfo.CurrentCulture, "Host NotifyClientCallbackChanged client={0}", componentAddress );
            updateCallback(componentAddress);
        }

        public void Unsubscribe(string subscriberUId)
        {
            log.InfoFormat( CultureInfo.CurrentCulture, "Host Unsubscribe {0}", subscriberUId);

            eventService.Unsubscribe(subscriberUId);
        }

        /// <summary>
        /// Always returns true once the loop finishes. An exception from the event service stops
        /// the loop and skips the remaining IDs.
        /// </summary>
        public bool UnsubscribeAll(string[] subscriberUIds)
        {
            foreach (var s in subscriberUIds)
            {
                var x = s;
                log.InfoFormat(CultureInfo.CurrentCulture, "Host Unsubscribe {0}", x);
                eventService.Unsubscribe(s);
            }
            return true;
        }

        public void UnsubscribePermanentSubscriber(string subscriberUId)
        {
            log.InfoFormat(CultureInfo.CurrentCulture, "Host UnsubscribePermanentSubscriber {0}", subscriberUId);
            eventService.UnsubscribePermanentSubscriber(subscriberUId);
        }

        public void UnsubscribeFromSetOfSubscriptions(string subscriberUId, byte[] subscriptionsAsBytes)
        {
            log.InfoFormat(CultureInfo.CurrentCulture, "Host UnsubscribeFromSetOfSubscriptions {0}", subscriberUId);

            // The array is binary-formatted by the caller and handed to the event service
            // unchanged.
            var subscriptions =
                subscriptionsAsBytes.DeserializeFromByteArrayUsingBinaryFormatter<ISubscription[]>();

            eventService.UnsubscribeFromSetOfSubscriptions(subscriberUId, subscriptions);
        }

        public void EmptySubscriberQueues(string subscriberUId)
        {
            log.InfoFormat(CultureInfo.CurrentCulture, "Host EmptySubscriberQueues {0}", subscriberUId);
            eventService.EmptySubscriberQueues(subscriberUId);
        }

        /// <summary>
        /// Not logged, unlike the other calls.
        /// </summary>
        public bool IsSubscribed(string subscriberUId)
        {
            return eventService.IsSubscribed(subscriberUId);
        }

        public void RegisterPublisher(PublisherInfo publisherInfo)
        {
            log.InfoFormat(CultureInfo.CurrentCulture, "Host RegisterPublisher {0}:{1}", publisherInfo.PublisherName, publisherInfo.PublisherUId);
            eventService.RegisterPublisher(publisherInfo);
        }

        public void UnregisterPublisher(string publisherUId)
        {
            log.InfoFormat(CultureInfo.CurrentCulture, "Host UnregisterPublisher {0}", publisherUId);
            eventService.UnregisterPublisher(publisherUId);
        }

        /// <summary>
        /// Returns -1 when no event service is present. The finally block logs even if the event
        /// service throws, and in that case the logged value is still -1.
        /// </summary>
        public long GetLastProcessMessageId(string subscriberUId)
        {
            long ret = -1;
            try
            {
                if (eventService != null)
                    ret = eventService.GetLastProcessMessageId(subscriberUId);
            }
            finally
            {
                log.Debug(() => String.Format(CultureInfo.CurrentCulture,
                                          "Host GetLastProcessMessage {0} {1}", subscriberUId, ret
                                        ));
            }
            return ret;
        }

        public void SetLastProcessMessage(string subscriberUId, long messageUId)
        {
            log.InfoFormat(CultureInfo.CurrentCulture, "Host SetLastProcessMessage {0} {1}", subscriberUId, messageUId);
            // With no event service the call is logged and then does nothing.
            if (eventService != null)
                eventService.SetLastProcessMessage(subscriberUId, messageUId);
        }

        #endregion

        #region IDisposable Members

        /// <summary>
        /// Suppressing finalization means the finalizer, and its debugging alert, run only for
        /// instances that were never disposed.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            // The finalizer path returns here without touching managed objects that may already
            // have been finalized.
            if (!disposing) return;

            // Unhooked first so that no inactivity callback reaches a host that is shutting down.
            pingComponent.ClientInactive -= pingComponent_ClientInactive;
            if (null != observerInternalServiceHost)
                observerInternalServiceHost.Dispose();
            if (null != observerInternal2ServiceHost)
                observerInternal2ServiceHost.Close();
        }

        [SuppressMessage( "Microsoft.Design", "CA1063:ImplementIDisposableCorrectly" )]
        ~WcfObserverHost()
        {
            // Dispose(false) does nothing, so reaching this finalizer only triggers the debugger
            // alert for an undisposed instance.
            Dispose(false);
            DebuggingAsserter<WcfObserverHost>.DisplayAlertIfDebuggee(this);
        }

        #endregion

        /// <summary>
        /// Stores the current operation's callback channel under the address and returns what the
        /// registry's SetCallback returns. ResubscribeMultipleSubscribers uses that return value to
        /// tell whether it has already refreshed a callback.
        /// </summary>
        private static IWcfObserverCallback updateCallback(string componentAddress)
        {
            return EmcsComponentCallbacks.Instance.SetCallback( componentAddress,
                                                                OperationContext.Current.GetCallbackChannel<IWcfObserverCallback>() );
        }
    }
}
