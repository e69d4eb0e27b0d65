using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus.ActiveActive;
using Solrovia.Messaging;
using Solrovia.Server.Configuration;
using Solrovia.Threading;
using Solrovia.WcfLib;

namespace Solrovia.Server.ActiveActive
{
    /// <summary>
    /// Pings the components of an Active/Active priority list every pingFrequency seconds (and
    /// when asked to) through their ping service, and keeps their state: a component that answers
    /// has the status and instance id it reports, and is valid unless its answer says it is not
    /// the primary server or the validator (if any) refuses its state; one that does not answer
    /// has no heartbeat. The top-priority component is
    /// the first active one in list order. Its changes raise ActiveActiveComponentChanged, and
    /// callbacks it reports failed raise CallbacksFailed. The first round of pings runs in the
    /// constructor.
    /// </summary>
    public class Prioritiser : ProcessorBase, IPrioritiserInternal
    {
        public const string PrimaryServerKey = "PrimaryServer";

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly object sync = new object();
        private readonly AutoResetEvent pingRequested = new AutoResetEvent(false);
        private readonly IValidateComponentState validator;
        private readonly Dictionary<ActiveActiveComponent, IWcfClient<IServerPing>> pingClients = new Dictionary<ActiveActiveComponent, IWcfClient<IServerPing>>();
        private ActiveActivePriorityList priorityList;
        private ActiveActiveComponentState[] states;
        private ActiveActiveComponentState top;
        private int pingFrequency;

        public Prioritiser(ActiveActivePriorityList priorityList, IValidateComponentState validator, int pingFrequency)
        {
            this.priorityList = priorityList;
            this.validator = validator;
            this.pingFrequency = Math.Max(pingFrequency, 1);
            states = priorityList.Select(p => new ActiveActiveComponentState(p.Key, 0, p.Value, p.Value, FailoverServerStatus.NoHeartbeat, false)).ToArray();

            pingAll();
            StartProcessing();
        }

        public event EventHandler<ActiveActiveComponentStateChangedEventArgs> ActiveActiveComponentChanged;

        public event EventHandler<string[]> CallbacksFailed;

        public NodeType NodeType
        {
            get { return priorityList.NodeType; }
        }

        public ActiveActiveComponentState TopPriorityComponent
        {
            get
            {
                lock (sync)
                    return top;
            }
        }

        public ActiveActiveComponentStateList GetActualPriorityList()
        {
            lock (sync)
                return new ActiveActiveComponentStateList(priorityList.Class, priorityList.NodeType, states.ToArray());
        }

        public void SetPriorityList(ActiveActivePriorityList newPriorityList)
        {
            lock (sync)
            {
                states = new ActiveActiveComponentStateList(GetActualPriorityList(), newPriorityList).ComponentStates;
                priorityList = newPriorityList;
            }
            RequestPing();
        }

        /// <summary>Seconds between two rounds of pings.</summary>
        public void SetPingFrequency(int frequency)
        {
            pingFrequency = Math.Max(frequency, 1);
        }

        public void RequestPing()
        {
            pingRequested.Set();
        }

        protected override ICollection<WaitHandle> BuildWaitHandles()
        {
            return new WaitHandle[] { pingRequested };
        }

        protected override int WaitTimeout
        {
            get { return pingFrequency * 1000; }
        }

        protected override void Process(int triggerIndex)
        {
            pingAll();
        }

        private void pingAll()
        {
            ActiveActivePriorityList list;
            lock (sync)
                list = priorityList;

            var ownAddress = ComponentIdentification.Current.Address();
            var newStates = new List<ActiveActiveComponentState>();
            var failedCallbacks = new Dictionary<ActiveActiveComponent, string[]>();
            foreach (var entry in list)
            {
                var component = entry.Key;
                try
                {
                    var state = getPingClient(component).ServerProxy.Ping(ownAddress);
                    object primary;
                    var valid = (!state.ComponentSpecificState.TryGetValue(PrimaryServerKey, out primary) || !(primary is bool) || (bool)primary)
                        && (validator == null || validator.Validate(component, state.ComponentSpecificState) == ComponentValidationResult.ValidationSucceeded);
                    newStates.Add(new ActiveActiveComponentState(component, state.InstanceId, entry.Value, entry.Value, state.Status, valid));
                    if (state.FailedCallbacks.Length > 0)
                        failedCallbacks[component] = state.FailedCallbacks;
                }
                catch (Exception ex)
                {
                    log.DebugFormat("Ping of {0} failed: {1}", component, ex.Message);
                    dropPingClient(component);
                    newStates.Add(new ActiveActiveComponentState(component, 0, entry.Value, entry.Value, FailoverServerStatus.NoHeartbeat, false));
                }
            }

            ActiveActiveComponentState oldTop, newTop;
            lock (sync)
            {
                if (!ReferenceEquals(list, priorityList))
                    return;
                states = newStates.ToArray();
                oldTop = top;
                newTop = states.FirstOrDefault(s => s.IsActive);
                top = newTop;
            }

            if (!newTop.IdentityEquals(oldTop) || newTop.IsEmpty != oldTop.IsEmpty)
            {
                log.InfoFormat("Active component of {0} changed from {1} to {2}", list.NodeType, oldTop, newTop);
                var changed = ActiveActiveComponentChanged;
                if (changed != null)
                    changed(this, new ActiveActiveComponentStateChangedEventArgs(oldTop, newTop));
            }

            string[] failed;
            if (!newTop.IsEmpty && failedCallbacks.TryGetValue(newTop.Component, out failed))
            {
                var handler = CallbacksFailed;
                if (handler != null)
                    handler(this, failed);
            }
        }

        private IWcfClient<IServerPing> getPingClient(ActiveActiveComponent component)
        {
            IWcfClient<IServerPing> client;
            if (!pingClients.TryGetValue(component, out client))
                pingClients[component] = client = new WcfClient<IServerPing>(component.Address, component.Port) { SendTimeout = pingFrequency * 1000 };
            return client;
        }

        private void dropPingClient(ActiveActiveComponent component)
        {
            IWcfClient<IServerPing> client;
            if (pingClients.TryGetValue(component, out client))
            {
                pingClients.Remove(component);
                var disposable = client as IDisposable;
                if (disposable != null)
                    disposable.Dispose();
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            if (disposing)
                foreach (var component in pingClients.Keys.ToList())
                    dropPingClient(component);
        }
    }
}
