/*
 * Serves as the base for a component's local monitor: on a timer it reports service status over
 * WCF to the current peer and, when one is known, to a parent, and it reacts to management
 * commands delivered by the event service. The constructor wires a peer and a parent prioritiser
 * to active/active WCF clients whose duplex callbacks target this object. It also starts the
 * reporting timer outside unit tests and hooks the peer prioritiser's active-component change.
 * Each timer tick asks the subclass for a status, sends it to the peer first and then to the
 * parent. Configuration-change commands and the first non-empty active peer can re-read the
 * heartbeat frequency through the configuration manager client and push it into both prioritisers.
 * Dispose undoes the timer, clients, subscriptions and event hook, and does so only once.
 */
#region Imports
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Net;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using Solrovia.ComponentState;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.MessageBus.ActiveActive;
using Solrovia.Emcs.MessageBus.Configuration;
using Solrovia.Emcs.MessageBus.Interfaces;
using Solrovia.Emcs.MessageBus.Monitor;
using Solrovia.Emcs.MessageBus.Runtime;
using Solrovia.Messaging;
using Solrovia.Server;
using Solrovia.Server.ActiveActive;
using Solrovia.Server.Configuration;
using Solrovia.Serialization;
using Solrovia.Threading;
using Solrovia.Utilities;
using Solrovia.WcfLib;
#endregion

namespace Solrovia.Management
{
	public abstract class BaseLocalMonitor : IDisposable, ISubscriber, IServiceStatusReportCallback
	{
		public ushort SystemId { get; private set; }

		public uint ComponentId { get; private set; }

		public abstract ServiceStatus GetServiceStatus();

		public abstract LogicalAddress ConsumerAddress { get; }

		public abstract string SubscriberUId { get; }

		/// <summary>
		/// The timer is created in this constructor, so its callback, which calls the abstract
		/// GetServiceStatus and the virtual GetMemoryStatus and GetCpuUsage, may run before a
		/// derived constructor has finished if it fires early.
		/// </summary>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Prioritiser")]
		protected BaseLocalMonitor(NodeType nodeType, IEventService eventService, Prioritiser peerPrioritiser, Prioritiser parentPrioritiser, ComponentStateDefaultManager componentStateManager)
		{
            this.EventService = eventService;
			this.peerPrioritiser = peerPrioritiser;
			this.parentPrioritiser = parentPrioritiser;
		    // Without a supplied parent prioritiser, one is built from a ParentProcessing list for
		    // this node type; either way Dispose disposes it, while the peer prioritiser is not
		    // disposed here.
		    if (this.parentPrioritiser == null)
		        this.parentPrioritiser = new Prioritiser(new ActiveActivePriorityList(ActiveActiveClass.ParentProcessing, nodeType), null, 5);
            this.ComponentStateManager = componentStateManager;
			SystemId = ComponentIdentification.Current.SystemId;
			ComponentId = ComponentIdentification.Current.ComponentId;

			// Each active/active client builds a duplex client for whichever host and port the
			// prioritiser selects, with this monitor as the callback target.
			WcfPeerClient = new WcfClientActiveActive<IServiceStatusReport>((IPrioritiserInternal)this.peerPrioritiser,
				(string host, int port) => { return new WcfDuplexClient<IServiceStatusReport, IServiceStatusReportCallback>(host, port, this); });

			this.wcfParentClient = new WcfClientActiveActive<IServiceStatusReport>((IPrioritiserInternal)this.parentPrioritiser,
				(string host, int port) => { return new WcfDuplexClient<IServiceStatusReport, IServiceStatusReportCallback>(host, port, this); });

			// Under unit tests no timer exists, so statusReportTimer stays null and no status is
			// ever reported.
			if (!Utilities.Utilities.IsUnitTestRunning())
				this.statusReportTimer = ServiceStatusMonitor.CreateReportingTimer(this.serviceStatusCallback);

			this.configurationManagerClient = new ConfigurationManagerClient(this.peerPrioritiser);

		    // Unhooked in Dispose; the handler only acts until the ping frequency has been applied
		    // once.
		    this.peerPrioritiser.ActiveActiveComponentChanged += this.peerPrioritiser_ActiveComponentChanged;
		}

	    public DateTime Sync()
		{
			return DateTime.UtcNow;
		}

		public void SetLiveLogLevel(log4net.Core.Level level)
		{						
			// Goes through the component state manager keyed by this component's address, unlike
			// SetLogLevel, which changes the root logger directly.
			this.ComponentStateManager.SetLevel(ComponentIdentification.Current.Address(), level);
		}

		/// <summary>The level of the component's log (the root logger's).</summary>
		public virtual log4net.Core.Level GetLogLevel()
		{
			return ((log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository()).Root.Level;
		}

		public virtual void SetLogLevel(log4net.Core.Level level)
		{
			var hierarchy = (log4net.Repository.Hierarchy.Hierarchy)log4net.LogManager.GetRepository();
			hierarchy.Root.Level = level;
			// Raising the change after setting the level lets log4net listeners see the new root
			// level.
			hierarchy.RaiseConfigurationChanged(EventArgs.Empty);
		}

        public event EventHandler ConfigurationChanged;
        
		protected WcfLib.IWcfClient<IServiceStatusReport> WcfPeerClient { get; private set; }

		private Messaging.CriticalLevel criticality = Messaging.CriticalLevel.Normal;
		public Messaging.CriticalLevel CriticalityLevel
		{
			get { return criticality; }
			set { this.criticality = value; }
		}

		/// <summary>
		/// The defaults run lower 40000 &lt; upper 45000 &lt; size 50000, but the setters do not
		/// enforce that ordering.
		/// </summary>
		private int lowerQueueThreshold = 40000;
		public int LowerQueueThreshold
		{
			get { return lowerQueueThreshold; }
			set { lowerQueueThreshold = value; }
		}

		private int upperQueueThreshold = 45000;
		public int UpperQueueThreshold
		{
			get { return upperQueueThreshold; }
			set { upperQueueThreshold = value; }
		}

		private int queueSize = 50000;
		public int QueueSize
		{
			get { return queueSize; }
			set { queueSize = value; }
		}

		public string SubscriberAddress
		{
			get { return string.Empty; }
		}

		public string SubsystemTag { get; set; }

        protected IEventService EventService { get; private set; }

        protected ComponentStateDefaultManager ComponentStateManager { get; private set; }


		/// <summary>
		/// Dispatches on the message's runtime type; any other message returns Success without
		/// action, and subclasses may override to handle more.
		/// </summary>
		public virtual UpdateResult Update(long messageUId, Messaging.IMessage message, string[] subscriptionAttributeNames)
		{
		    var manCfg = message as ManagementNotifyConfigurationChangedCommand;
		    if (manCfg != null)
		    {
		        return this.processConfigurationChanged(manCfg.ServiceType);
		    }

		    var manPriorityLists = message as ManagementSetPriorityListsCommand;
		    if (manPriorityLists != null)
		    {
                // The new lists are copied to an array before being searched by class.
                return this.processSetPriorityLists(manPriorityLists.NewPriorityLists.ToArray());
		    }

		    return UpdateResult.Success;
		}



		protected virtual void Dispose(bool disposing)
		{
			// The first caller swaps 0 to 1 and proceeds; any later call, concurrent or from the
			// finalizer, sees 1 and returns.
			if (Interlocked.CompareExchange(ref this.disposed, 1, 0) == 1)
				return;

			// On the finalizer path nothing else is touched, because the referenced objects may
			// already be finalized.
			if (disposing)
			{
				((IDisposable)this.WcfPeerClient).Dispose();
				if (this.wcfParentClient != null)
					((IDisposable)this.wcfParentClient).Dispose();
				Disposer.DisposeAndSetToNull(ref this.statusReportTimer);
				// Removes the subscriptions made by SubscribeToManagementServices, which are keyed
				// by the same SubscriberUId.
				this.EventService.Unsubscribe(this.SubscriberUId);
				this.peerPrioritiser.ActiveActiveComponentChanged -= this.peerPrioritiser_ActiveComponentChanged;
				if (this.configurationManagerClient != null)
					this.configurationManagerClient.Dispose();
				if (this.parentPrioritiser != null)
					((ProcessorBase)this.parentPrioritiser).Dispose();
			}
		}



		public void Dispose()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}



		/// <summary>
		/// Runs only when Dispose() was never called, since that call suppresses finalization.
		/// </summary>
		[SuppressMessage ("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
		~BaseLocalMonitor()
		{
			Dispose (false);
			DebuggingAsserter<BaseLocalMonitor>.DisplayAlertIfDebuggee (this);
		}

		protected virtual void OnConfigurationChanged(EventArgs args)
		{
            if (this.ConfigurationChanged != null)
            {
                this.ConfigurationChanged(this, args);
            }
		}

        #region System state function

        /// <summary>
        /// Returning null here and from GetCpuUsage makes each report carry no SystemStateInfo at
        /// all.
        /// </summary>
        protected virtual SystemStateInfo.MemoryStatus GetMemoryStatus()
        {
            return null;
        }

        protected virtual Nullable<int> GetCpuUsage()
        {
            return null;
        }

        #endregion

        #region Protected function

        protected void SubscribeToManagementServices()
        {
			// With SystemId 3 and ComponentId 7 the filters require logicalTargetAddress=3,T,7,
			// where T is the component type, so only commands aimed at this component match.
			var addressPostfix = "logicalTargetAddress=" + ComponentIdentification.Current.SystemId + "," +
				ComponentIdentification.Current.ComponentType + "," + this.ComponentId;
			var subscriptionAttributes = new SubscriptionAttributes("Management",
					"^messageType=Command;" + addressPostfix + ",.*className=ManagementSetComponentPriorityCommand",
					null, null, null);
			this.EventService.Subscribe(this, subscriptionAttributes, false);

			// This filter has no address part, so every subscriber receives configuration-change
			// commands; processConfigurationChanged then checks the node type.
			subscriptionAttributes = new SubscriptionAttributes("Management",
					"^messageType=Command;.*className=ManagementNotifyConfigurationChangedCommand", null, null, null);
			this.EventService.Subscribe(this, subscriptionAttributes, false);

			subscriptionAttributes = new SubscriptionAttributes("Management",
					"^messageType=Command;" + addressPostfix + ",.*className=ManagementSetPriorityListsCommand", null, null, null);
			this.EventService.Subscribe(this, subscriptionAttributes, false);
		}

		#endregion

        protected ActiveActiveComponentStateList[] BuildActiveActiveLists()
        {
            // Index 0 holds the peer list and index 1 the parent list.
            IList<ActiveActiveComponentStateList> lists = new List<ActiveActiveComponentStateList>();
            lists.Add(this.peerPrioritiser.GetActualPriorityList());
            lists.Add(this.parentPrioritiser.GetActualPriorityList());

            return lists.ToArray();
        }

		protected IStateItem GetStandardState()
		{
			return this.ComponentStateManager.GetState(ComponentStateItem.Mode.Standard);
		}

        protected static string GetServerAddress()
        {
            string address = WcfSection.Current.Server.Address;
            // A wildcard bind address (IPAddress.Any) is not reachable by others, so the host's
            // DNS name or IP is substituted.
            if (address == IPAddress.Any.ToString())
                address = NetUtil.GetDnsNameOrIPAddress();

            return address;
        }

        #region Active/Active implementation

        private void peerPrioritiser_ActiveComponentChanged(object sender, ActiveActiveComponentStateChangedEventArgs e)
        {
            // Only the first non-empty active peer triggers this; if setPingFrequency fails, the
            // flag stays false and later changes retry.
            if (!e.NewActiveComponentState.IsEmpty && !this.setPingFrequencyInitially)
                this.setPingFrequency();
        }

        #endregion

        private void serviceStatusCallback(object state)
		{
            ServiceStatus status;
			try
			{
				status = GetServiceStatus();
				// A null status skips this tick without sending anything.
				if (status == null)
					return;
			}
			catch (Exception ex)
			{
				log.Error(string.Format("Service {0} failed to report status", ComponentIdentification.String()), ex);
				return;
			}

			// Starts true and becomes false once the peer report returns, so a logged failure
			// names the side that failed.
			bool isPeerReport = true;

			try
			{
				var interInfo = getWcfStatInfo();
				var memStatus = GetMemoryStatus();
				var cpuUsage = GetCpuUsage();

				WcfPeerClient.ServerProxy.Report(status,
					interInfo == null ? null : new InterComponentCallsInfo(interInfo.Item1, interInfo.Item2), 
					memStatus == null && cpuUsage == null ? null : new SystemStateInfo(memStatus, cpuUsage), DateTime.UtcNow);

				isPeerReport = false;

				// The parent gets only the status and time, and only when a parent top-priority
				// component exists.
				if (!parentPrioritiser.TopPriorityComponent.IsEmpty)
					this.wcfParentClient.ServerProxy.Report(status, null, null, DateTime.UtcNow);

			}
			catch (FaultException exf)
			{
				log.Error(EventId.Server_WCF_FaultException, string.Format("Service {0} failed to report status to {1}",
						status.Component, isPeerReport ? "peer" : "parent"), exf);
			}
			catch (Exception ex)
			{
				log.Error(EventId.Server_WCF_FaultException, string.Format("Service {0} failed to report status to {1}",
						status.Component, isPeerReport ? "peer" : "parent"), ex);
			}
		}

        #region Command processing

	    private UpdateResult processConfigurationChanged(NodeType serviceType)
		{
			var sw = Stopwatch.StartNew();
			// The cache is cleared before raising the event so handlers read fresh configuration.
			ServerConfigurationManager.ClearCache();
            this.OnConfigurationChanged(EventArgs.Empty);
		    sw.Stop();

		    var elapsedMs = sw.ElapsedMilliseconds;
		    // Timing covers cache clearing and all ConfigurationChanged handlers, e.g. 250 ms logs
		    // a warning.
		    if (elapsedMs > 200L)
		        log.Warn("ProcessConfigurationChanged took too long : " + elapsedMs);

			// Only changes for the peer prioritiser's own node type re-read the heartbeat
			// frequency.
			if (serviceType == this.peerPrioritiser.NodeType)
				this.setPingFrequency();

			return UpdateResult.Success;
		}

        private UpdateResult processSetPriorityLists(ActiveActivePriorityList[] lists)
        {
            // The first list of each class wins; a class missing from the command leaves that
            // prioritiser unchanged.
            ActiveActivePriorityList list = lists.FirstOrDefault(l => l.Class == ActiveActiveClass.PeerProcessing);
            if (list != null)
                this.peerPrioritiser.SetPriorityList(list);

            list = lists.FirstOrDefault(l => l.Class == ActiveActiveClass.ParentProcessing);
            if (list != null)
                this.parentPrioritiser.SetPriorityList(list);

            return UpdateResult.Success;
        }

        #endregion

        #region Active/Active

        private void setPingFrequency()
		{
			try
			{
				// The serialized section type is sent as the request, and the reply bytes are
				// deserialized back into a MessageBusSection.
				byte[] config = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(typeof(MessageBusSection));
				byte[] bytes = this.configurationManagerClient.GetConfigurationSection("MessageBus", config);
				// A null or empty reply leaves both frequencies and the initial flag unchanged.
				if (bytes != null && bytes.Length > 0)
				{
					var mbs = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<MessageBusSection>(bytes);
					// The cast truncates, so a heartbeat of 2.7 seconds becomes 2.
					var freq = (int)mbs.FailoverSettings.HeartbeatFrequency.TotalSeconds;

					log.InfoFormat("Setting ping frequency={0}", freq);
					this.peerPrioritiser.SetPingFrequency(freq);
					this.parentPrioritiser.SetPingFrequency(freq);
					this.setPingFrequencyInitially = true;
				}
			}
			catch (Exception ex)
			{
				// Errors are logged and not rethrown, so the event handler and command paths carry
				// on.
				log.Error("Failed to set ping frequency", ex);
			}
		}

		private Tuple<uint, uint> getWcfStatInfo()
		{
			Tuple<uint, uint> info = null;
			var ac = this.peerPrioritiser.TopPriorityComponent;
			// With no active peer, info stays null and the report carries no
			// InterComponentCallsInfo.
			if (!ac.IsEmpty)
				info = WcfStat.GetStatInfo(ac.Component.Address, ac.Component.Port, true);

			return info;
		}

		#endregion

		#region Members

		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger (MethodBase.GetCurrentMethod().DeclaringType);

		/// <summary>
		/// Kept as an int so Interlocked.CompareExchange can guard Dispose.
		/// </summary>
		private int disposed;
		private readonly WcfLib.IWcfClient<IServiceStatusReport> wcfParentClient;
		private Timer statusReportTimer;

		private readonly Prioritiser peerPrioritiser;
		private readonly Prioritiser parentPrioritiser;
        private readonly ConfigurationManagerClient configurationManagerClient;

	    /// <summary>
	    /// Becomes true only after a frequency has actually been applied to both prioritisers.
	    /// </summary>
	    private bool setPingFrequencyInitially = false;
		#endregion
	}
}
