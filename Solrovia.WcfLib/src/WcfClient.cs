using System;
using System.Reflection;
using System.ServiceModel;
using System.ServiceModel.Channels;
using System.Threading;
using Solrovia.Diagnostics;

namespace Solrovia.WcfLib
{
    /// <summary>A client of a WCF service: ServerProxy calls the service.</summary>
    public interface IWcfClient<T> : IDisposable where T : class
    {
        T ServerProxy { get; }
    }

    /// <summary>The state of a client's channel; NotSet while it has none.</summary>
    public enum WcfChannelState
    {
        NotSet,
        Created,
        Opening,
        Opened,
        Closing,
        Closed,
        Faulted
    }

    /// <summary>
    /// A client of the service of contract T on a host and port. The channel is made when first
    /// needed and made again after it faulted or closed (ChannelRecreated is raised then); a call
    /// that fails with a communication fault drops it. A service of this process registered with
    /// <see cref="WcfCommon.RegisterLocalHost{T}"/> is called directly.
    /// </summary>
    public class WcfClient<T> : IWcfClient<T>, IDisposable where T : class
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private ICommunicationObject channel;
        private bool hadChannel;
        private int disposed;

        public WcfClient(string hostName, int serverPort)
        {
            HostName = hostName;
            ServerPort = serverPort;
            ReliableAndOrderedSession = true;
            ServerProxyLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
        }

        public string HostName { get; private set; }

        public int ServerPort { get; private set; }

        /// <summary>Milliseconds a call may take; 0 keeps the binding's default.</summary>
        public int SendTimeout { get; set; }

        public bool ReliableAndOrderedSession { get; set; }

        /// <summary>Raised when a new channel replaces one that was lost.</summary>
        public event EventHandler ChannelRecreated;

        /// <summary>Raised when a call through the client failed.</summary>
        public event EventHandler<Exception> ExceptionThrown;

        public T ServerProxy
        {
            get
            {
                if (!EnsureServerProxy())
                    throw new WcfException("No channel to " + WcfCommon.FormUri(HostName, ServerPort, typeof(T)));
                return ServerProxyInstance;
            }
        }

        protected T ServerProxyInstance { get; set; }

        protected ReaderWriterLockSlim ServerProxyLock { get; private set; }

        /// <summary>Makes the channel when there is none or it is lost; false when it can't.</summary>
        protected bool EnsureServerProxy()
        {
            if (disposed != 0)
                return false;

            ServerProxyLock.EnterWriteLock();
            try
            {
                var state = GetChannelState();
                if (ServerProxyInstance != null && state != WcfChannelState.Faulted && state != WcfChannelState.Closed && state != WcfChannelState.Closing)
                    return true;

                if (ServerProxyInstance != null)
                    TerminateChannel(c => c.Abort());

                try
                {
                    CreateServerProxy(WcfCommon.CreateStandardBinding(ReliableAndOrderedSession, SendTimeout),
                        WcfCommon.GetServerEndPoint(HostName, ServerPort, typeof(T)));
                }
                catch (Exception ex)
                {
                    log.Warn("Failed to create WCF channel to " + WcfCommon.FormUri(HostName, ServerPort, typeof(T)), ex);
                    TerminateChannel(c => c.Abort());
                    return false;
                }
            }
            finally
            {
                ServerProxyLock.ExitWriteLock();
            }

            if (hadChannel)
            {
                var recreated = ChannelRecreated;
                if (recreated != null)
                    recreated(this, EventArgs.Empty);
            }
            hadChannel = true;
            return ServerProxyInstance != null;
        }

        protected virtual void CreateServerProxy(Binding binding, EndpointAddress endPoint)
        {
            CreateServerProxy(new ChannelFactory<T>(binding, endPoint), ChannelSetter, proxy => ServerProxyInstance = proxy);
        }

        /// <summary>Opens a channel of the factory (or takes the local service) and hands it to both setters.</summary>
        protected void CreateServerProxy<TChannel>(ChannelFactory<TChannel> factory, Action<TChannel> channelSetter, Action<TChannel> proxySetter)
            where TChannel : class
        {
            var local = WcfCommon.GetLocalHost<TChannel>(factory.Endpoint.Address);
            if (local != null)
            {
                channelSetter(null);
                proxySetter(local);
                return;
            }

            var newChannel = factory.CreateChannel();
            var communicationObject = (ICommunicationObject)newChannel;
            communicationObject.Faulted += WcfClientFaulted;
            communicationObject.Closed += WcfChannelClosed;
            communicationObject.Open();
            channelSetter(newChannel);
            proxySetter(newChannel);
        }

        protected void ChannelSetter(T newChannel)
        {
            channel = newChannel as ICommunicationObject;
        }

        public virtual WcfChannelState GetChannelState()
        {
            return GetChannelState(channel);
        }

        protected WcfChannelState GetChannelState(object someChannel)
        {
            var communicationObject = someChannel as ICommunicationObject;
            if (communicationObject == null)
                return WcfChannelState.NotSet;
            return (WcfChannelState)Enum.Parse(typeof(WcfChannelState), communicationObject.State.ToString());
        }

        protected virtual void TerminateChannel(Action<ICommunicationObject> terminateAction)
        {
            TerminateChannel(channel, terminateAction, WcfClientFaulted, WcfChannelClosed, () =>
            {
                channel = null;
                ServerProxyInstance = null;
            });
        }

        /// <summary>Detaches the handlers, ends the channel with the action (falling back to Abort) and resets the fields.</summary>
        protected void TerminateChannel(object someChannel, Action<ICommunicationObject> terminateAction, EventHandler faulted, EventHandler closed, Action reset)
        {
            var communicationObject = someChannel as ICommunicationObject;
            if (communicationObject != null)
            {
                communicationObject.Faulted -= faulted;
                communicationObject.Closed -= closed;
                try
                {
                    terminateAction(communicationObject);
                }
                catch (Exception)
                {
                    communicationObject.Abort();
                }
            }
            reset();
        }

        protected void WcfClientFaulted(object sender, EventArgs e)
        {
            log.WarnFormat("WCF channel to {0} faulted", WcfCommon.FormUri(HostName, ServerPort, typeof(T)));
        }

        protected void WcfChannelClosed(object sender, EventArgs e)
        {
            log.DebugFormat("WCF channel to {0} closed", WcfCommon.FormUri(HostName, ServerPort, typeof(T)));
        }

        /// <summary>
        /// Called by the derived clients when a call failed: a communication fault or time-out
        /// drops the channel, so the next call makes a new one.
        /// </summary>
        protected void OnExceptionThrown(Exception exception)
        {
            if (exception is CommunicationException || exception is TimeoutException || exception is ObjectDisposedException)
            {
                ServerProxyLock.EnterWriteLock();
                try
                {
                    TerminateChannel(c => c.Abort());
                }
                finally
                {
                    ServerProxyLock.ExitWriteLock();
                }
            }

            var handler = ExceptionThrown;
            if (handler != null)
                handler(this, exception);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (Interlocked.Exchange(ref disposed, 1) == 1 || !disposing)
                return;

            ServerProxyLock.EnterWriteLock();
            try
            {
                TerminateChannel(c => c.Close(TimeSpan.FromSeconds(2)));
            }
            finally
            {
                ServerProxyLock.ExitWriteLock();
            }
        }
    }

    /// <summary>A client of a duplex service: the callback instance receives the service's calls.</summary>
    public class WcfDuplexClient<T, TCallback> : WcfClient<T> where T : class
    {
        private readonly TCallback callbackInstance;

        public WcfDuplexClient(string hostName, int serverPort, TCallback callbackInstance)
            : base(hostName, serverPort)
        {
            this.callbackInstance = callbackInstance;
        }

        protected override void CreateServerProxy(Binding binding, EndpointAddress endPoint)
        {
            var factory = new DuplexChannelFactory<T>(new InstanceContext(callbackInstance), binding, endPoint);
            CreateServerProxy(factory, ChannelSetter, proxy => ServerProxyInstance = proxy);
        }
    }
}
