using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.ServiceModel;
using System.Threading;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;

namespace Solrovia.Server.ActiveActive
{
    /// <summary>The ping service of a server component, which the prioritisers of its clients call.</summary>
    [ServiceContract]
    public interface IServerPing
    {
        /// <summary>Called by the component at componentAddress; answers this component's state.</summary>
        [OperationContract]
        ComponentPingState Ping(BaseLogicalAddress componentAddress);
    }

    /// <summary>The ping service as the server's own parts see it.</summary>
    public interface IServerPingComponent : IServerPing
    {
        /// <summary>Raised with the address of a client that stopped pinging.</summary>
        event EventHandler<BaseLogicalAddress> ClientInactive;

        /// <summary>Notes that a callback of the client failed; its next ping reports the subscriber.</summary>
        void NotifyCallbackFailed(BaseLogicalAddress componentAddress, string subscriberUId);
    }

    /// <summary>
    /// What a ping answers: the component's failover status, the id of its running instance
    /// (which changes when it restarts), the subscribers of the caller whose callbacks failed
    /// since its last ping, and values particular to the component.
    /// </summary>
    [Serializable]
    public class ComponentPingState
    {
        public ComponentPingState(FailoverServerStatus status, long instanceId, string[] failedCallbacks)
        {
            Status = status;
            InstanceId = instanceId;
            FailedCallbacks = failedCallbacks ?? new string[0];
            ComponentSpecificState = new Dictionary<string, object>();
        }

        public FailoverServerStatus Status { get; private set; }

        public long InstanceId { get; private set; }

        public string[] FailedCallbacks { get; private set; }

        public Dictionary<string, object> ComponentSpecificState { get; private set; }
    }

    /// <summary>
    /// The ping service: it answers that the component is up, keeps the time of each client's
    /// last ping and raises ClientInactive for a client that has not pinged within
    /// clientInactivityTimeout milliseconds.
    /// </summary>
    public class PingComponent : IServerPingComponent, IDisposable
    {
        private static readonly long instanceId = Process.GetCurrentProcess().StartTime.ToUniversalTime().Ticks;

        private readonly object sync = new object();
        private readonly int clientInactivityTimeout;
        private readonly Dictionary<BaseLogicalAddress, DateTime> lastPings = new Dictionary<BaseLogicalAddress, DateTime>();
        private readonly Dictionary<BaseLogicalAddress, List<string>> failedCallbacks = new Dictionary<BaseLogicalAddress, List<string>>();
        private Timer inactivityTimer;

        public PingComponent(int clientInactivityTimeout)
        {
            this.clientInactivityTimeout = clientInactivityTimeout;
            var period = Math.Max(clientInactivityTimeout / 2, 100);
            inactivityTimer = new Timer(checkClients, null, period, period);
        }

        public event EventHandler<BaseLogicalAddress> ClientInactive;

        public virtual ComponentPingState Ping(BaseLogicalAddress componentAddress)
        {
            string[] failed = null;
            lock (sync)
            {
                lastPings[componentAddress] = DateTime.UtcNow;
                List<string> list;
                if (failedCallbacks.TryGetValue(componentAddress, out list))
                {
                    failed = list.ToArray();
                    failedCallbacks.Remove(componentAddress);
                }
            }
            return new ComponentPingState(FailoverServerStatus.Up, instanceId, failed);
        }

        public void NotifyCallbackFailed(BaseLogicalAddress componentAddress, string subscriberUId)
        {
            lock (sync)
            {
                List<string> list;
                if (!failedCallbacks.TryGetValue(componentAddress, out list))
                    failedCallbacks[componentAddress] = list = new List<string>();
                if (!list.Contains(subscriberUId))
                    list.Add(subscriberUId);
            }
        }

        private void checkClients(object state)
        {
            var inactive = new List<BaseLogicalAddress>();
            lock (sync)
            {
                var now = DateTime.UtcNow;
                foreach (var entry in lastPings)
                    if ((now - entry.Value).TotalMilliseconds > clientInactivityTimeout)
                        inactive.Add(entry.Key);
                foreach (var address in inactive)
                    lastPings.Remove(address);
            }

            var handler = ClientInactive;
            if (handler != null)
                foreach (var address in inactive)
                    handler(this, address);
        }

        public void Dispose()
        {
            var timer = Interlocked.Exchange(ref inactivityTimer, null);
            if (timer != null)
                timer.Dispose();
        }
    }
}
