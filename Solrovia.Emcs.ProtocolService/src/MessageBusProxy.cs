namespace Solrovia.Emcs.ProtocolService
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reflection;

    using Solrovia.Diagnostics;
    using Solrovia.Emcs.MessageBus;
    using Solrovia.Emcs.MessageBus.Enums;
    using Solrovia.Messaging;
    using Solrovia.Serialization;

    /// <summary>
    /// The protocol service's connection to the message bus: it passes the bus calls to the event
    /// service it wraps (the bus of this process, or the WCF client of a remote one), runs the bus
    /// commands by name, and reports when the bus stops answering.
    /// </summary>
    public sealed class MessageBusProxy : IMessageBusProxy
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IEventService service;
        private volatile bool running;

        public MessageBusProxy(IEventService service)
        {
            if (service == null)
                throw new ArgumentNullException("service");
            this.service = service;
        }

        public event EventHandler<EventArgs> OnOffline;

        public bool IsRunning
        {
            get { return running; }
        }

        public void Start()
        {
            running = true;
        }

        public void Stop()
        {
            running = false;
        }

        /// <summary>Pings the bus; a bus that does not answer is reported offline.</summary>
        public bool CheckIfMessageBusIsOnline()
        {
            bool online;
            try
            {
                online = service.PingMessageBus();
            }
            catch (Exception ex)
            {
                log.Warn("Message bus ping failed : ", ex);
                online = false;
            }
            if (!online && OnOffline != null)
                OnOffline(this, EventArgs.Empty);
            return online;
        }

        public void RestartBusConnection()
        {
            Stop();
            Start();
        }

        /// <summary>
        /// Runs a bus command named by <see cref="MethodName"/> with its arguments; the result comes back
        /// serialized (null for a one-way command or a command without result).
        /// </summary>
        public byte[] ExecuteCommand(MethodName command, bool oneWay, params object[] parameters)
        {
            object result = execute(command, parameters);
            return oneWay || result == null ? null : SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(result);
        }

        public T ExecuteCommand<T>(MethodName command, bool oneWay, params object[] parameters)
        {
            object result = execute(command, parameters);
            return oneWay || result == null ? default(T) : (T)result;
        }

        private object execute(MethodName command, object[] parameters)
        {
            switch (command)
            {
                case MethodName.PingMessageBus:
                    return service.PingMessageBus();
                case MethodName.IsSubscribed:
                    return service.IsSubscribed((string)parameters[0]);
                case MethodName.Unsubscribe:
                    service.Unsubscribe((string)parameters[0]);
                    return null;
                case MethodName.UnsubscribePermanentSubscriber:
                    service.UnsubscribePermanentSubscriber((string)parameters[0]);
                    return null;
                case MethodName.UnregisterPublisher:
                    service.UnregisterPublisher((string)parameters[0]);
                    return null;
                case MethodName.Notify:
                case MethodName.NotifyUnconditionally:
                    service.Notify((string)parameters[0], (IMessage)parameters[1]);
                    return null;
                default:
                    throw new NotSupportedException("The message bus has no command " + command + ".");
            }
        }

        /// <summary>The subscriptions of each subscriber of a bus of this process, by subscriber id.</summary>
        public IDictionary<string, IList<string>> RequestSubscribersFromBus()
        {
            var result = new Dictionary<string, IList<string>>();
            var local = service as EventServiceImplementer;
            if (local != null)
            {
                foreach (var subscriber in local.GetSubscribers())
                    result[subscriber.Key.SubscriberUId] = subscriber.Value.Select(s => s.Name).ToList();
            }
            return result;
        }

        public void RegisterPublisher(PublisherInfo publisher) { service.RegisterPublisher(publisher); }

        public void UnregisterPublisher(string publisherUId) { service.UnregisterPublisher(publisherUId); }

        public bool IsSubscribed(string subscriberUId) { return service.IsSubscribed(subscriberUId); }

        public ISubscription Subscribe(ISubscriber subscriber, SubscriptionAttributes subscriptionAttributes, bool loadMessages = true)
        {
            return service.Subscribe(subscriber, subscriptionAttributes, loadMessages);
        }

        public ISubscription[] Resubscribe(ISubscriber subscriber, SubscriptionAttributes[] subscriptionAttributesArray, bool loadMessages = true)
        {
            return service.Resubscribe(subscriber, subscriptionAttributesArray, loadMessages);
        }

        public void UnsubscribeFromSetOfSubscriptions(string subscriberUId, ISubscription[] subscriptions)
        {
            service.UnsubscribeFromSetOfSubscriptions(subscriberUId, subscriptions);
        }

        public void Unsubscribe(string subscriberUId) { service.Unsubscribe(subscriberUId); }

        public void UnsubscribePermanentSubscriber(string subscriberUId) { service.UnsubscribePermanentSubscriber(subscriberUId); }

        public void EmptySubscriberQueues(string subscriberUId) { service.EmptySubscriberQueues(subscriberUId); }

        public void Notify(string publisherUId, IMessage message) { service.Notify(publisherUId, message); }

        public void NotifyAlveVikChange(object state) { service.NotifyAlveVikChange(state); }

        public bool PingMessageBus() { return service.PingMessageBus(); }

        public long GetLastProcessMessageId(string subscriberUId) { return service.GetLastProcessMessageId(subscriberUId); }

        public void SetLastProcessMessage(string subscriberUId, long messageUId) { service.SetLastProcessMessage(subscriberUId, messageUId); }

        /// <summary>Stops the proxy; the bus it wraps belongs to its creator.</summary>
        public void Dispose()
        {
            Stop();
        }
    }
}
