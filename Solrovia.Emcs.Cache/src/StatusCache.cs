namespace Solrovia.Emcs.Cache
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Globalization;
    using System.Linq;
    using System.Net;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Threading;
    using Emcs.Cache.Interfaces;
    using Emcs.MessageBus;
    using Emcs.Utilities;
    using Solrovia.ApplicationServer.DataAccess;
    using Solrovia.ApplicationServer.SiteManagerCommon;
    using Solrovia.ApplicationServer.SiteManagerCommon.AlveViks;
    using Solrovia.Diagnostics;
    using Solrovia.Emcs.Cache.DataAccess;
    using Solrovia.Emcs.Configuration;
    using Solrovia.Emcs.MessageBus.Configuration;
    using Solrovia.Events.EventsCommon;
    using Solrovia.Messaging;
    using Solrovia.Messaging.Contracts;
    using Solrovia.Messaging.Enums;
    using Solrovia.Server;
    using Solrovia.Server.Configuration;
    using SolroviaPortType = Solrovia.ApplicationServer.SiteManagerCommon.Enums.SolroviaPortType;

    public sealed class StatusCache : SubscriberBase, IDisposable, IStatusCache, ISystemStatusCache, IStatusCacheService, ICacheFlowControlHelper
    {
        /// <summary>
        /// Matches four dot-separated groups of one to three digits with an optional colon and a
        /// port of one to five digits; build8001ConnectionCommand uses it to decide between
        /// splitting a connection address into IP and port or sending it as a high-level address.
        /// </summary>
        private const string validIpAddressRegEx = @"^[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}\.[0-9]{1,3}(\:[0-9]{1,5})?$";

        /// <summary>
        /// Port group numbers assigned by createController: the first Ethernet port gets group 1,
        /// any later Ethernet port gets group 4, and a serial modem port gets group 2;
        /// GetKnownSiteRoute also looks the controller up through group 1.
        /// </summary>
        private const int DefaultIPPortGroup = 1;
        private const int SecondaryIPPortGroup = 4;
        private const int DefaultModemPortGroup = 2;
        /// <summary>
        /// Interpreted as minutes: the constructor builds the heartbeat monitor timeout as
        /// TimeSpan(0, 15, 0).
        /// </summary>
        private const int defaultConnectionTimeout = 15;
        /// <summary>
        /// Two single-bit flags in the 64-bit controller status word; setConnectionInformation
        /// updates them in opposite directions depending on the authentication mode of a Pcl8001
        /// connection.
        /// </summary>
        private const ulong encryptedDownloadStateBit = 0x1000000000000000UL;
        private const ulong failedDownloadEncryptionBit = 0x2000000000000000UL;
        /// <summary>
        /// Read once when the type is initialised; build8003ConnectionCommand appends it to
        /// "/Connection/" to form the command identifier.
        /// </summary>
        private static readonly int systemConnectionId = MessageBusSection.Current.Primary8003Connection;
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);
        /// <summary>
        /// Three minutes; used as the lifetime of the hardware status and controller status request
        /// commands.
        /// </summary>
        private static readonly TimeSpan defaultCommandTimeToLive = new TimeSpan(0, 3, 0);
        /// <summary>
        /// Eight controller event names joined with '|'; getFirstSubscription appends them to the
        /// generated alternation so these events are subscribed whether or not they carry a status
        /// bit.
        /// </summary>
        private static readonly string subscriptionAttributesFormatExtraEvents = string.Join("|",
            new[]
                {
                    ControllerEventType.ConnectionStateChange.ToString(), ControllerEventType.CommandFailed.ToString(), ControllerEventType.ControllerFirmware.ToString(), ControllerEventType.TransferFailed.ToString(), ControllerEventType.CommandCompleted.ToString(), ControllerEventType.CommandReceipt.ToString(), ControllerEventType.SoftwareDownloadStateChange.ToString(), ControllerEventType.ConfigurationChange.ToString()
                });

        /// <summary>
        /// Serializes Start, Stop and Dispose; Dispose calls Stop while holding it, which works
        /// because a Monitor lock can be re-entered by the thread that owns it.
        /// </summary>
        private readonly object systemLock = new object();

        /// <summary>
        /// Matches System messages of the two change-notification classes; Start passes it as the
        /// second pattern of the main subscription so reloadDetails receives object and topography
        /// changes.
        /// </summary>
        private readonly string subscriptionObjectChanged = "^messageType=System;.*className=(" + typeof(AlveVikChangedSystemMessage).Name + "|" + typeof(SolroviaTopographyChangedSystemMessage).Name + ")";

        /// <summary>
        /// First pattern takes responses of the three named classes from BaseStation, TransIT or
        /// Site sources; second takes legacy controller group status commands from Gms sources. Its
        /// name does not start with "Offline", so update sends these messages to updateForCache.
        /// </summary>
        private readonly SubscriptionAttributes subscriptionBasestation = new SubscriptionAttributes("Basestation Status Cache", "^messageType=Response;.*logicalSourceAddress=\\d+,(BaseStation|TransIT|Site),.*responseClassName=(" + typeof(BaseStationLegacyGetControllerGroupStatusResponse).Name + "|" + typeof(BaseStationHardwareStatusResponse).Name + "|" + typeof(ControllerRequestVersionResponse).Name + ")", "^messageType=Command;.*logicalSourceAddress=\\d+,Gms,.*" + typeof(BaseStationLegacyGetControllerGroupStatusCommand).Name, null, null);

        /// <summary>
        /// Its name starts with "Offline", which is how update routes matches to the heartbeat
        /// monitor instead of the cache; it takes every event from a Site source and
        /// ConnectionStarted events from protocol services.
        /// </summary>
        private readonly SubscriptionAttributes subscriptionOfflineMonitor = new SubscriptionAttributes("Offline Status Cache", "^messageType=Event;.*logicalSourceAddress=\\d+,(Site,|ProtocolService,.*;eventType=" + ControllerEventType.ConnectionStarted + ";)", null, null, null);

        /// <summary>
        /// Last processed message id read from the service at start (-1 before that); outbound
        /// requests and publishing are skipped while the current message id is not above it.
        /// </summary>
        private long blockMessagesUntil = -1;
        /// <summary>
        /// Id of the message being processed by update, -1 until the first one; background threads
        /// that publish read whatever value is current when they run.
        /// </summary>
        private long currentMessageUId = -1;

        /// <summary>
        /// Guards the heartbeat monitor and the snapshot build and restore. A ReaderWriterLockSlim
        /// created this way does not allow recursion, so no code inside one of its sections may
        /// enter it again.
        /// </summary>
        [NonSerialized]
        private readonly ReaderWriterLockSlim monitorLock = new ReaderWriterLockSlim();

        /// <summary>
        /// Makes the read-and-set of OfflineNotified in notifyControllerOfflineChange atomic
        /// between the heartbeat thread and message processing.
        /// </summary>
        [NonSerialized]
        private readonly Object notifyLock = new Object();

        /// <summary>
        /// Serializes createController, which runs on thread pool workers, so two connection events
        /// for the same controller cannot both create ports.
        /// </summary>
        [NonSerialized]
        private readonly Object controllerUpdateLock = new Object();

        /// <summary>
        /// Guards notificationSubscriptions for SetNotifications, RemoveNotifications and the
        /// matching loop in updateForCache.
        /// </summary>
        [NonSerialized]
        private readonly Object notificationLock = new Object();

        /// <summary>
        /// Client id to compiled patterns; a message whose topic matches any pattern of a client
        /// raises NotificationEvent for that client.
        /// </summary>
        [NonSerialized]
        private readonly Dictionary<string, IEnumerable<Regex>> notificationSubscriptions = new Dictionary<string, IEnumerable<Regex>>();

        /// <summary>
        /// Created lazily by the first publishMessages call and reused afterwards.
        /// </summary>
        private Publisher publisher;
        /// <summary>
        /// 0 while live, set to 1 once by Dispose through Interlocked.CompareExchange; Start,
        /// update and clear stop early when it is non-zero.
        /// </summary>
        private int disposed;

        private IAlveVikDataAccess objectDataAccess;
        private readonly ICacheStatusDataAccess cacheStatusDataAccess;
        private readonly NewControllerDataAccess newControllerDataAccess;
        private readonly IEventService service;
        /// <summary>
        /// Built once by the first Start and reused when Start runs again, since the event enum
        /// scan in getFirstSubscription uses reflection.
        /// </summary>
        private SubscriptionAttributes subscriptionAttributes;
        private CachePerformanceCounterCategory perfCategory;
        /// <summary>
        /// Wraps the generated alternation of event type names, e.g.
        /// "^messageType=Event;.*eventType=(Tamper|Reset)".
        /// </summary>
        private const string subscriptionAttributesFormat = @"^messageType=Event;.*eventType=({0})";

        private readonly SystemStatusCache systemStatusData = new SystemStatusCache();
        private readonly ReceiverHardwareStatusCache hardwareStatusData;
        private readonly SiteStatusCache siteStatusData;
        private readonly SiteConnectionCache connectionCache;
        private readonly DirectlyConnectedControllerList directlyConnectedControllers;
        private readonly ControllerHeartbeatMonitor rtuHeartbeat;
        private readonly LegacyStatusCache legacyStatusCache;
        private readonly LegacyResponseGenerator legacyResponseGenerator;
        private readonly LegacyEventGenerator legacyEventGenerator;

        /// <summary>
        /// Uses the default object, new-controller and cache state data access implementations.
        /// </summary>
        public StatusCache(string subscriberUId, IEventService service)
            : this(subscriberUId, service, new AlveVikDataAccess(null), new NewControllerDataAccess(), new CacheStateDataAccess())
        {
        }

        public StatusCache(string subscriberUId, IEventService service, IAlveVikDataAccess objectDataAccess)
            : this(subscriberUId, service, objectDataAccess, new NewControllerDataAccess(), new CacheStateDataAccess())
        {
        }

        /// <summary>
        /// Validates service and both object data accesses; cacheStatusDataAccess is not checked,
        /// and when it is null snapshot loading and saving are skipped. The component caches are
        /// built in dependency order because each takes earlier ones as arguments.
        /// </summary>
        internal StatusCache(string subscriberUId, IEventService service, IAlveVikDataAccess objectDataAccess, NewControllerDataAccess newControllerDataAccess, ICacheStatusDataAccess cacheStatusDataAccess)
            : base(new LogicalAddress(ComponentIdentification.Current.SystemId, NodeType.EmcsComponent))
        {
            if (service == null)
                throw new ArgumentNullException(nameof(service));

            if (objectDataAccess == null)
                throw new ArgumentNullException(nameof(objectDataAccess));

            if (newControllerDataAccess == null)
                throw new ArgumentNullException(nameof(newControllerDataAccess));

            // Used as the source address of every command and event this cache publishes.
            ConsumerAddress = new LogicalAddress(ComponentIdentification.Current.SystemId, NodeType.EmcsComponent);

            this.objectDataAccess = objectDataAccess;
            this.newControllerDataAccess = newControllerDataAccess;
            this.cacheStatusDataAccess = cacheStatusDataAccess;

            this.perfCategory = new CachePerformanceCounterCategory();
            // Zeroes the four counters so values left from an earlier instance do not carry over.
            this.perfCategory.SetRawValue("#EventsReceived", PerfCounterInstanceType.Base, 0L);
            this.perfCategory.SetRawValue("#ObjectsCached", PerfCounterInstanceType.Base, 0L);
            this.perfCategory.SetRawValue("#SnapshotRequests", PerfCounterInstanceType.Base, 0L);
            this.perfCategory.SetRawValue("#SnapshotResponses", PerfCounterInstanceType.Base, 0L);
            this.service = service;

            this.hardwareStatusData = new ReceiverHardwareStatusCache(objectDataAccess);

            // Starts with no monitored controllers; LoadAllObjects and snapshot restore fill it
            // before Start starts the monitor.
            this.rtuHeartbeat = new ControllerHeartbeatMonitor(new List<LogicalAddress>(), new TimeSpan(0, defaultConnectionTimeout, 0), 5);
            // Offline transitions detected by the monitor are turned into controller offline
            // notifications.
            this.rtuHeartbeat.OfflineStatusChanged += this.rtuHeartbeat_OfflineStatusChanged;

            SubscriberAddress = string.Empty;
            QueueSize = MessageBusSection.Current.MessageQueueSize;
            UpperQueueThreshold = MessageBusSection.Current.MessageUpperQueueThreshold;
            LowerQueueThreshold = MessageBusSection.Current.MessageLowerQueueThreshold;
            CriticalityLevel = MessageBusSection.Current.MessageBusMessageLevel;

            this.directlyConnectedControllers = new DirectlyConnectedControllerList(objectDataAccess);
            // The site cache needs the directly connected list, so that list is created first.
            this.siteStatusData = new SiteStatusCache(objectDataAccess, this.directlyConnectedControllers);

            this.connectionCache = new SiteConnectionCache(this.siteStatusData, this.directlyConnectedControllers);

            // Closes the two-way link: the connection cache was built from the site cache, and the
            // site cache is now given the connection cache.
            this.siteStatusData.SetConnectionCache(this.connectionCache);

            this.legacyStatusCache = new LegacyStatusCache(this.directlyConnectedControllers, this.siteStatusData);
            this.legacyResponseGenerator = new LegacyResponseGenerator(this.legacyStatusCache, this.hardwareStatusData);
            this.legacyEventGenerator = new LegacyEventGenerator(this.legacyStatusCache, objectDataAccess);

            // Combined as "systemId,name,componentId", e.g. system 3, name "Main", component 7
            // gives "3,Main,7"; this id is used to subscribe, unsubscribe and read and store the
            // last processed message.
            SubscriberUId = string.Format("{0},{1},{2}", ComponentIdentification.Current.SystemId, subscriberUId, ComponentIdentification.Current.ComponentId);
        }

        /// <summary>
        /// The internal setter replaces only this field; the component caches built in the
        /// constructor keep the instance they were given.
        /// </summary>
        public IAlveVikDataAccess ObjectDataAccess
        {
            get
            {
                return this.objectDataAccess;
            }

            internal set
            {
                this.objectDataAccess = value;
            }
        }

        public bool Started { get; private set; }

        public delegate void StatusCacheStartedHandler(object sender, EventArgs e);

        public delegate void StatusCacheNotificationEventHandler(object sender, NotificationEventArgs e);

        /// <summary>
        /// Forwards add and remove to the site cache, so handlers are raised by that cache and not
        /// by this class.
        /// </summary>
        public event StatusCacheUpdatedEventHandler StatusCacheUpdatedEvent
        {
            add { this.siteStatusData.StatusCacheUpdatedEvent += value; }
            remove { this.siteStatusData.StatusCacheUpdatedEvent -= value; }
        }

        /// <summary>
        /// Forwards to the system status cache, which raises it.
        /// </summary>
        public event EventHandler<SystemComponentOfflineEventArgs> SystemComponentOffline
        {
            add { this.systemStatusData.SystemComponentOffline += value; }
            remove { this.systemStatusData.SystemComponentOffline -= value; }
        }

        /// <summary>
        /// Raised by Start after a successful subscribe, with null event arguments.
        /// </summary>
        public event StatusCacheStartedHandler StatusCacheStartedEvent;

        public event StatusCacheNotificationEventHandler NotificationEvent;

        /// <summary>
        /// When false, the cache still tracks state but publishes no derived messages and makes no
        /// database writes through the paths that check it.
        /// </summary>
        public bool IsPrimary { get; set; }

        public ICollection<LogicalAddress> DirectlyConnectedControllers
        {
            get
            {
                return this.directlyConnectedControllers.DirectlyConnectedControllers;
            }
        }

        public IDictionary<string, CommunicationHardware> CommunicationHardwareStations
        {
            get
            {
                return this.hardwareStatusData.CommunicationHardwareStations;
            }
        }

        internal IConnectionCache ConnectionCache
        {
            get { return this.connectionCache; }
        }

        internal LegacyStatusCache LegacyStatusCache
        {
            get { return this.legacyStatusCache; }
        }

        internal SystemStatusCache SystemStatusData
        {
            get { return this.systemStatusData; }
        }

        internal SiteStatusCache SiteStatusData
        {
            get { return this.siteStatusData; }
        }

        /// <summary>
        /// Reads the heartbeat monitor without taking monitorLock.
        /// </summary>
        internal IDictionary<LogicalAddress, DateTime> MonitoredControllers
        {
            get
            {
                return this.rtuHeartbeat.ListQueueItems();
            }
        }

        internal event EventHandler CacheEventProcessed;

        /// <summary>
        /// Can be called again after Stop; Stop clears the caches, so Start reloads everything from
        /// the database and the saved snapshot before subscribing.
        /// </summary>
        public void Start()
        {
            lock (this.systemLock)
            {
                // A disposed instance ignores Start without error.
                if (!Equals(this.disposed, default(int)))
                    return;

                // The constructor already sets an id, so this default only applies if
                // SubscriberUId was cleared afterwards.
                if (string.IsNullOrEmpty(SubscriberUId))
                    SubscriberUId = "StatusCache";

                // Re-reads queue settings in case the configuration changed since construction.
                if (MessageBusSection.Current != null)
                {
                    QueueSize = MessageBusSection.Current.MessageQueueSize;
                    UpperQueueThreshold = MessageBusSection.Current.MessageUpperQueueThreshold;
                    LowerQueueThreshold = MessageBusSection.Current.MessageLowerQueueThreshold;
                    CriticalityLevel = MessageBusSection.Current.MessageBusMessageLevel;
                }

                SubsystemTag = string.Empty;

                // Objects are loaded before the snapshot so restored states are applied to entries
                // that already exist; loadStatusSnapshot also records blockMessagesUntil before
                // any message can arrive.
                this.LoadAllObjects();
                this.loadStatusSnapshot();

                if (this.subscriptionAttributes == null)
                {
                    this.subscriptionAttributes = new SubscriptionAttributes(
                        "Main Status Cache",
                        getFirstSubscription(),
                        this.subscriptionObjectChanged,
                        null,
                        null);
                }

                var counter = 0;
                // Up to 600 attempts with a 50 ms pause after each MessageBusException, about 30
                // seconds of waiting; any other exception leaves Start.
                while (counter < 600)
                {
                    try
                    {
                        //Clear the cache subscriber before subscribe new again (The Method is called in with restart)
                        this.service.Unsubscribe(SubscriberUId);
                        this.service.Subscribe(this, this.subscriptionAttributes, true);
                        this.service.Subscribe(this, this.subscriptionBasestation, true);
                        this.service.Subscribe(this, this.subscriptionOfflineMonitor, true);
                        break;
                    }
                    catch (MessageBusException)
                    {
                        Thread.Sleep(50);
                    }
                    counter++;
                }

                // Reaching 600 means every attempt failed: Start logs and returns with the
                // heartbeat monitor stopped and Started still false.
                if (counter >= 600)
                {
                    log.Error("Status Cache failed to subscribe to the message bus and has not started.");
                    return;
                }

                this.rtuHeartbeat.Start();

                if (log.IsInfoEnabled)
                    log.Info("Status Cache has started");

                // Listeners run inside systemLock, before the hardware status request and before
                // Started becomes true.
                if (this.StatusCacheStartedEvent != null)
                    this.StatusCacheStartedEvent(this, null);

                // Primary or not, each protocol service is asked for hardware status;
                // publishMessages still applies the message id gate.
                this.requestCommunicationHardwareStatus();
                this.Started = true;
            }
        }

        /// <summary>
        /// Any failure is logged and Start continues with whatever the database load produced.
        /// </summary>
        private void loadStatusSnapshot()
        {
            try
            {
                long lastProcessed = -1L;

                if (this.cacheStatusDataAccess != null)
                {
                    // The last processed id is read before setLastProcessedMessage overwrites it,
                    // so it marks the point up to which outgoing messages stay suppressed.
                    this.blockMessagesUntil = this.service.GetLastProcessMessageId(this.SubscriberUId);
                    Snapshot snapshot = this.cacheStatusDataAccess.LoadCacheState(out lastProcessed);
                    if (snapshot != null)
                    {
                        // Restores cached state, then tells the service the snapshot's message id
                        // so processing continues from there; with no saved snapshot the position
                        // is reset to 0.
                        this.ProcessStatusSnapshotResponse(snapshot);
                        this.setLastProcessedMessage(lastProcessed);
                    }
                    else
                    {
                        this.setLastProcessedMessage(0);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Status cache failed to load status.", ex);
            }
        }

        private void setLastProcessedMessage(long lastProcessed)
        {
            this.service.SetLastProcessMessage(this.SubscriberUId, lastProcessed);
        }

        /// <summary>
        /// Stores a full snapshot, built under the read lock, together with the id of the message
        /// that triggered it; skipped when no cache state data access was supplied.
        /// </summary>
        private void saveState(long messageUId)
        {
            if (this.cacheStatusDataAccess != null)
            {
                this.cacheStatusDataAccess.SaveCacheState(messageUId, this.RequestSnapshot());
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        public void Stop()
        {
            lock (this.systemLock)
            {
                if (this.rtuHeartbeat != null)
                {
                    this.rtuHeartbeat.Stop();
                }

                // clear returns at once when disposed is set, so when Dispose calls Stop the
                // caches are disposed without being cleared first.
                this.clear();

                try
                {
                    if (this.service != null)
                    {
                        this.service.Unsubscribe(SubscriberUId);
                    }
                }
                catch
                {
                }

                this.Started = false;
            }
        }

        /// <summary>
        /// Builds the address from the site number: the system id comes from
        /// SiteStatusCache.SiteNumberToSystemId, the node id is the site number, and the logical id
        /// is cast to ushort, so values above 65535 wrap.
        /// </summary>
        public ShortStatus GetDeviceStatus(int siteNumber, OpenAlveVikType objectType, int logicalId)
        {
            return this.siteStatusData.GetDeviceStatus(new LogicalAddress(SiteStatusCache.SiteNumberToSystemId(siteNumber),
                (uint)siteNumber,
                objectType,
                (ushort)logicalId));
        }

        public Dictionary<LogicalAddress, ShortStatus> GetSiteStatusList(int nodeId)
        {
            return this.siteStatusData.GetSiteStatusList(nodeId);
        }

        public Dictionary<int, ShortStatus> GetDeviceStatusList(int nodeId, OpenAlveVikType objectType)
        {
            return this.siteStatusData.GetDeviceStatusList(nodeId, objectType);
        }

        public DataTable GetExternalConnections()
        {
            return ((IDataAccessSpecific)this.objectDataAccess).GetExternalConnections();
        }

        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "siteNumber")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "logicalId")]
        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        public void RequestSiteShortStatus(int siteNumber, int logicalId)
        {
            requestControllerStatus(new LogicalAddress(
                                SiteStatusCache.SiteNumberToSystemId(siteNumber),
                                (uint)siteNumber,
                                OpenAlveVikType.SiteController,
                                (ushort)logicalId));
        }

        public Dictionary<int, AlveVikState> GetAllSitesSummary()
        {
            return this.siteStatusData.GetAllSitesSummary();
        }

        public bool IsActive(LogicalAddress address)
        {
            return this.systemStatusData.IsActive(address);
        }

        /// <summary>
        /// Returns null when the site is neither directly connected nor has its group 1 controller
        /// in the status cache.
        /// </summary>
        public RoutingInfo GetKnownSiteRoute(int siteNumber)
        {
            RoutingInfo route = null;

            // Directly connected sites are routed by the connection cache; others go through the
            // communication hardware only if the controller is modelled.
            if (GetConnectedDirectly((int)siteNumber))
            {
                route = this.connectionCache.GetKnownSiteRoute(siteNumber);
            }
            else
            {
                LogicalAddress deviceAddress = SiteStatusCache.GetControllerAddress(siteNumber, DefaultIPPortGroup);
                bool remoteSiteModelled = this.siteStatusData.GetDeviceStatus(deviceAddress) != null;

                if (remoteSiteModelled)
                {
                    route = this.hardwareStatusData.GetHardwareRouteToSite(siteNumber);
                }
            }

            return route;
        }

        public LogicalAddress FindBestCommandTargetInGroup(CompoundId portGroupCompoundId)
        {
            return this.hardwareStatusData.FindBestCommandTargetInGroup(portGroupCompoundId);
        }

        public RoutingAddress GetKnownHardwareRoute(NodeType nodeType, ushort systemId, int logicalId)
        {
            return this.hardwareStatusData.GetHardwareRoute(nodeType, systemId, logicalId);
        }

        public bool? IsProtocolServiceOffline(LogicalAddress protocolServiceAddress)
        {
            return this.systemStatusData.IsProtocolServiceOffline(protocolServiceAddress);
        }

        /// <summary>
        /// An unknown state from the system cache is treated as offline.
        /// </summary>
        public bool IsOffline(LogicalAddress address)
        {
            return this.systemStatusData.IsOffline(address) ?? true;
        }

        /// <summary>
        /// Rows whose SystemId or NodeId do not parse are skipped, and duplicate addresses are
        /// added once; a null table gives an empty list.
        /// </summary>
        public IEnumerable<LogicalAddress> GetProtocolServices()
        {
            DataTable protocolServicesDataTable = this.ObjectDataAccess.GetProtocolServices();
            IList<LogicalAddress> protocolServiceList = new List<LogicalAddress>();

            if (protocolServicesDataTable != null)
            {
                foreach (DataRow row in protocolServicesDataTable.Rows)
                {
                    ushort systemId;
                    uint nodeId;

                    if (ushort.TryParse(row["SystemId"].ToString(), out systemId) && uint.TryParse(row["NodeId"].ToString(), out nodeId))
                    {
                        LogicalAddress address = new LogicalAddress(systemId, NodeType.ProtocolService, nodeId);

                        if (!protocolServiceList.Contains(address))
                            protocolServiceList.Add(address);
                    }
                }
            }

            return protocolServiceList;
        }

        public bool GetConnectedDirectly(long siteNumber)
        {
            return this.directlyConnectedControllers.IsSiteConnectedDirectly(siteNumber);
        }

        /// <summary>
        /// The counter is incremented before and after the snapshot is built.
        /// </summary>
        public Snapshot RequestSnapshot()
        {
            this.perfCategory.Increment("#SnapshotRequests", PerfCounterInstanceType.Base, 0);
            var snapshot = new Snapshot();

            // The read lock keeps the heartbeat list and the caches from being reloaded while
            // their parts are copied into the snapshot.
            this.monitorLock.EnterReadLock();
            try
            {
                snapshot.SiteStates = this.siteStatusData.RequestSnapshot();
                snapshot.HeartbeatData = this.rtuHeartbeat.ListQueueItems();
                snapshot.BaseStationStates = this.hardwareStatusData.CommunicationHardwareStations;
                snapshot.LegacyStates = this.legacyStatusCache.RequestSnapshot();
            }
            finally
            {
                this.monitorLock.ExitReadLock();
            }

            this.perfCategory.Increment("#SnapshotRequests", PerfCounterInstanceType.Base, 0);
            return snapshot;
        }

        /// <summary>
        /// Runs in two phases: if the database load fails, controllers stays null, so the heartbeat
        /// monitor is emptied and not refilled while the directly connected list is still reloaded.
        /// </summary>
        public void LoadAllObjects()
        {
            var objectCount = 0;
            ICollection<LogicalAddress> controllers = null;

            try
            {
                controllers = this.siteStatusData.LoadAllObjects(out objectCount);
                foreach (var controller in controllers)
                {
                    // Each loaded controller's node id gets its legacy status masks set up before
                    // any event for it can be processed.
                    this.legacyStatusCache.InitializeLegacyStatusMasks((int)controller.NodeId);
                }
            }
            catch (Exception ex)
            {
                log.Error("Status Cache failed to load the Solrovia Objects.", ex);
            }

            try
            {
                this.monitorLock.EnterWriteLock();
                // Monitored controllers are replaced as a whole, so controllers removed from the
                // database stop being monitored.
                this.rtuHeartbeat.RemoveAll();
                this.directlyConnectedControllers.ReloadFromDatabase();

                if (controllers != null)
                {
                    foreach (var controller in controllers)
                    {
                        this.rtuHeartbeat.AddSite(controller);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Status Cache failed to load the Solrovia Objects.", ex);
            }
            finally
            {
                this.monitorLock.ExitWriteLock();
            }

            this.perfCategory.SetRawValue("#ObjectsCached", PerfCounterInstanceType.Base, objectCount);
            // Applied after loading so the blacklisted bit lands on existing entries; this call is
            // outside any try, so a failure here leaves LoadAllObjects and Start.
            var blacklist = this.newControllerDataAccess.GetBlacklistedControllers();
            markBlackListedControllers(blacklist);
        }

        /// <summary>
        /// Reloads one site: unlike LoadAllObjects it does not clear the heartbeat monitor first,
        /// so existing entries stay and AddSite is called for each loaded object.
        /// </summary>
        private void loadSiteObjects(int siteNo, DataTable blacklist)
        {
            ICollection<LogicalAddress> objects = null;

            try
            {
                int objectCount;
                objects = this.siteStatusData.LoadSiteObjects(siteNo, out objectCount);
                foreach (var controller in objects)
                {
                    this.legacyStatusCache.InitializeLegacyStatusMasks((int)controller.NodeId);
                }
            }
            catch (Exception ex)
            {
                log.Error("Status Cache failed to load the Solrovia Objects.", ex);
            }

            try
            {
                this.monitorLock.EnterWriteLock();
                if (objects != null)
                {
                    foreach (var controller in objects)
                    {
                        this.rtuHeartbeat.AddSite(controller);
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Status Cache failed to load the Solrovia Objects.", ex);
            }
            finally
            {
                this.monitorLock.ExitWriteLock();
            }

            markBlackListedControllers(blacklist);
        }

        /// <summary>
        /// Called by the event service for every delivered message; the result is always Success,
        /// so failures are never reported back to the service.
        /// </summary>
        public override UpdateResult Update(long messageUId, IMessage message, string[] subscriptionAttributeNames)
        {
            var result = default(UpdateResult);
            result = this.update(messageUId, message, subscriptionAttributeNames);
            return result;
        }

        private UpdateResult update(long messageUId, IMessage message, string[] subscriptionAttributeNames)
        {
            // Messages arriving after Dispose are acknowledged as handled without processing.
            if (!Equals(this.disposed, default(int)))
            {
                return UpdateResult.Success;
            }

            // Recorded before any handling so publishMessages and the request methods can compare
            // it with blockMessagesUntil.
            this.currentMessageUId = messageUId;
            bool isForOfflineMonitor = false;
            bool isForCache = false;

            //find out what subscription attributes was published
            foreach (string name in subscriptionAttributeNames)
            {
                if (name.StartsWith("Offline"))
                    isForOfflineMonitor = true;
                else
                    isForCache = true;
            }

            try
            {
                if (isForCache)
                {
                    this.updateForCache(message);
                }

                if (isForOfflineMonitor)
                {
                    this.updateForOfflineMonitor(message);
                }

                //save state every 10,000 messages
                if (messageUId % 10000 == 0)
                    this.saveState(messageUId);

            }
            catch (Exception ex)
            {
                log.Error("Status Cache update failed.", ex);
            }

            return UpdateResult.Success;
        }

        [SuppressMessage("Microsoft.Performance", "CA1809:AvoidExcessiveLocals")]
        private void updateForCache(IMessage message)
        {
            if (message is ControllerBlacklistedEvent)
            {
                this.processControllerBlackListEvent(message as ControllerBlacklistedEvent);
            }
            else if (message is ControllerEventMessage)
            {
                this.processControllerEvent(message as ControllerEventMessage);
            }
            else if (message is DeviceEventMessage)
            {
                var deviceEvent = message as DeviceEventMessage;
                // Device events from controller hardware are converted to controller events, and
                // message is replaced so the status stage and notifications below see the
                // converted event; when conversion gives null, the device event continues
                // unchanged.
                if (deviceEvent.HardwareType == Solrovia.Core.Contracts.HardwareType.Controller)
                {
                    var controllerEvent = convertToController(deviceEvent);
                    if (controllerEvent != null)
                    {
                        message = controllerEvent;
                        this.processControllerEvent(controllerEvent);
                    }
                }
                else if (deviceEvent.EventType == DeviceEventType.ConnectionStateChange && this.IsPrimary)
                {
                    var versionThread = new Thread(this.requestVersionThreadHandler);
                    versionThread.Start(deviceEvent.EventAddress);
                    var statusThread = new Thread(this.requestStatusThreadHandler);
                    statusThread.Start(deviceEvent.EventAddress);
                }
                else if (deviceEvent.EventType == DeviceEventType.SoftwareDownloadStateChange && this.IsPrimary)
                {
                    var downloadEvent = message as DeviceSoftwareDownloadEvent;
                    if (downloadEvent != null && downloadEvent.StateValue == SoftwareDownloadState.DownloadSuccessful)
                    {
                        var versionThread = new Thread(this.requestVersionThreadHandler);
                        versionThread.Start(deviceEvent.EventAddress);
                    }
                }
            }
            else if (message is AlveVikChangedSystemMessage)
            {
                this.reloadDetails(message as AlveVikChangedSystemMessage);
            }
            else if (message is SolroviaTopographyChangedSystemMessage)
            {
                this.reloadDetails(message as SolroviaTopographyChangedSystemMessage);
            }
            else if (message is GmsEventMessage)
            {
                var gmsEvent = message as GmsEventMessage;
                // Flow control events, or a restored offline event, from a Gms or third-party
                // application switch its subscription off or on; this only works when the service
                // is the concrete EventServiceImplementer.
                if (gmsEvent.EventType == GmsEventType.FlowControl || (gmsEvent.EventType == GmsEventType.Offline && gmsEvent.Restore))
                {
                    var eventService = this.service as EventServiceImplementer;
                    if (eventService != null)
                    {
                        eventService.XoffSubscription(gmsEvent.EventAddress, gmsEvent.Restore);
                    }
                }
            }
            else if (message is ThirdPartyApplicationEventMessage)
            {
                var applicationEvent = message as ThirdPartyApplicationEventMessage;
                if (applicationEvent.EventType == ThirdPartyApplicationEventType.FlowControl || (applicationEvent.EventType == ThirdPartyApplicationEventType.Offline && applicationEvent.Restore))
                {
                    var eventService = this.service as EventServiceImplementer;
                    if (eventService != null)
                    {
                        eventService.XoffSubscription(applicationEvent.EventAddress, applicationEvent.Restore);
                    }
                }
            }
            else if (message is BaseStationLegacyGetControllerGroupStatusCommand)
            {
                this.respondToGmsLegacyGetControllerGroupStatusCommand(message as BaseStationLegacyGetControllerGroupStatusCommand);
            }
            else if (message is BaseStationLegacyGetControllerGroupStatusResponse)
            {
                // Group status responses from bus sources are answered from the cache;
                // updateResponseAndForward filters them further.
                this.updateResponseAndForward(message as BaseStationLegacyGetControllerGroupStatusResponse);
            }
            else if (message is BaseStationEventMessage)
            {
                var baseStationEvent = message as BaseStationEventMessage;
                this.hardwareStatusData.ProcessBaseStationEvent(baseStationEvent.EventAddress, baseStationEvent.EventType, baseStationEvent.Restore);
            }
            else if (message is DigitalReceiverEventMessage)
            {
                var receiverEvent = message as DigitalReceiverEventMessage;
                this.hardwareStatusData.ProcessDigitalReceiverEvent(receiverEvent.EventAddress, receiverEvent.EventType, receiverEvent.Restore);
            }
            else if (message is BaseStationHardwareStatusResponse)
            {
                this.hardwareStatusData.ProcessCommunicationHardwareStatusResponse(message as BaseStationHardwareStatusResponse);
            }
            else if (message is ControllerRequestVersionResponse)
            {
                this.processControllerRequestVersionResponse(message as ControllerRequestVersionResponse);
            }
            else if (message is INodeStatusEventMessage)
            {
                // Node status lists are applied node by node; Site nodes are skipped because site
                // state is kept from site events.
                var nodeStatusMessage = message as INodeStatusEventMessage;
                foreach (var nodeState in nodeStatusMessage.NodeStates)
                {
                    var address = new LogicalAddress(nodeState.Address);
                    if (address.NodeType == NodeType.Site)
                    {
                        continue;
                    }

                    if (address.IsInternalEmcsComponent || address.NodeType == NodeType.ProtocolService)
                    {
                        // Internal components and protocol services store the whole state word.
                        this.systemStatusData.SetSystemState(address, nodeState.State);
                    }
                    else if (address.NodeType == NodeType.BaseStation)
                    {
                        // Each of three status bits becomes an event whose restore flag is the
                        // inverse of the bit: a set Offline bit gives restore false, a clear bit
                        // gives restore true.
                        bool offline = (SolroviaStatusManager.GetStatusBit(BaseStationEventType.Offline) & nodeState.State) != 0UL;
                        bool disabled = (SolroviaStatusManager.GetStatusBit(BaseStationEventType.Disabled) & nodeState.State) != 0UL;
                        bool communicationFailure = (SolroviaStatusManager.GetStatusBit(BaseStationEventType.CommunicationFailure) & nodeState.State) != 0UL;
                        this.hardwareStatusData.ProcessBaseStationEvent(address, BaseStationEventType.Offline, !offline);
                        this.hardwareStatusData.ProcessBaseStationEvent(address, BaseStationEventType.Disabled, !disabled);
                        this.hardwareStatusData.ProcessBaseStationEvent(address, BaseStationEventType.CommunicationFailure, !communicationFailure);
                    }
                    else if (address.NodeType == NodeType.DigitalReceiver)
                    {
                        bool offline = (SolroviaStatusManager.GetStatusBit(DigitalReceiverEventType.Offline) & nodeState.State) != 0UL;
                        bool disabled = (SolroviaStatusManager.GetStatusBit(DigitalReceiverEventType.Disabled) & nodeState.State) != 0UL;
                        bool communicationFailure = (SolroviaStatusManager.GetStatusBit(DigitalReceiverEventType.CommunicationFailure) & nodeState.State) != 0UL;
                        this.hardwareStatusData.ProcessDigitalReceiverEvent(address, DigitalReceiverEventType.Offline, !offline);
                        this.hardwareStatusData.ProcessDigitalReceiverEvent(address, DigitalReceiverEventType.Disabled, !disabled);
                        this.hardwareStatusData.ProcessDigitalReceiverEvent(address, DigitalReceiverEventType.CommunicationFailure, !communicationFailure);
                    }
                }
            }
            else if (message is ServerEventMessage)
            {
                this.processServerEventMessage(message as ServerEventMessage);
            }

            // Every event message also updates the system cache, or for a Site address the site
            // cache and the legacy cache, whose resulting legacy messages the primary publishes.
            var eventMessage = message as EventMessage;
            var restore = false;
            if (eventMessage != null)
            {
                restore = eventMessage.Restore;
                if (eventMessage.EventAddress.Type != NodeType.Site)
                {
                    this.systemStatusData.ProcessEventMessage(eventMessage);
                }
                else
                {
                    this.siteStatusData.ProcessEventMessage(eventMessage);
                    var legacyMessages = this.legacyStatusCache.ProcessEventMessage(eventMessage);
                    if (this.IsPrimary)
                    {
                        this.publishMessages(legacyMessages);
                    }

                    // Non-legacy site status events make the primary publish status messages for
                    // Gms clients; the point-to-area lookups are queried from the database for
                    // each such event.
                    if (message is SiteStatusEvent && !(message is SiteLegacyGmsStatusEvent) && this.IsPrimary)
                    {
                        var siteNumber = (int)message.GetPrimaryAddress().NodeId;
                        var legacyStatus = this.legacyStatusCache.GetLegacyStatus(siteNumber);
                        IDictionary<int, int> inputLookup, readerLookup, doorLookup;
                        this.buildPointAreaLookups(siteNumber, out inputLookup, out readerLookup, out doorLookup);
                        this.publishMessages(GmsStatusGenerator.GenerateGmsStatusMessages(message as SiteStatusEvent, this.ConsumerAddress, legacyStatus, inputLookup, readerLookup, doorLookup));
                    }
                }
            }

            // Handlers run while notificationLock is held, so SetNotifications and
            // RemoveNotifications on other threads wait until they return.
            lock (this.notificationLock)
            {
                foreach (var subscription in this.notificationSubscriptions)
                {
                    if (subscription.Value.Any(regex => regex.IsMatch(message.Topic)) && this.NotificationEvent != null)
                    {
                        this.NotificationEvent(this, new NotificationEventArgs(subscription.Key, message.Topic, restore));
                    }
                }
            }

            // Counted only when handling reached this point; an exception earlier skips the
            // counter and CacheEventProcessed.
            this.perfCategory.Increment("#EventsReceived", PerfCounterInstanceType.Base, 0);
            if (this.CacheEventProcessed != null)
            {
                this.CacheEventProcessed(this, new EventArgs());
            }
        }

        /// <summary>
        /// Keeps the system, node and object ids of the device address but sets the object type to
        /// SiteController. A download state change that is not a DeviceSoftwareDownloadEvent, or a
        /// type getControllerEvent cannot map, gives null.
        /// </summary>
        private static ControllerEventMessage convertToController(DeviceEventMessage deviceEvent)
        {
            ControllerEventMessage controllerEvent = null;
            if (deviceEvent.EventType == DeviceEventType.SoftwareDownloadStateChange)
            {
                var downloadEvent = deviceEvent as DeviceSoftwareDownloadEvent;
                if (downloadEvent != null)
                {
                    controllerEvent = new ControllerSoftwareDownloadEvent(
                        new LogicalAddress(deviceEvent.EventAddress.SystemId, deviceEvent.EventAddress.NodeId, OpenAlveVikType.SiteController, deviceEvent.EventAddress.ObjectId),
                        deviceEvent.LogicalSourceAddress,
                        deviceEvent.UtcTimestamp,
                        deviceEvent.ObjectId,
                        deviceEvent.ObjectName,
                        deviceEvent.ObjectLocation,
                        deviceEvent.Cause,
                        deviceEvent.LinkedEvents,
                        downloadEvent.StateValue,
                        0,
                        deviceEvent.Format,
                        deviceEvent.Payload);
                }
            }
            else
            {
                var controllerEventType = getControllerEvent(deviceEvent.EventType);
                if (controllerEventType.HasValue)
                {
                    controllerEvent = new ControllerEventMessage(
                        new LogicalAddress(deviceEvent.EventAddress.SystemId, deviceEvent.EventAddress.NodeId, OpenAlveVikType.SiteController, deviceEvent.EventAddress.ObjectId),
                        deviceEvent.LogicalSourceAddress,
                        deviceEvent.UtcTimestamp,
                        deviceEvent.ObjectId,
                        deviceEvent.ObjectName,
                        deviceEvent.ObjectLocation,
                        deviceEvent.Cause,
                        deviceEvent.LinkedEvents,
                        controllerEventType.Value,
                        deviceEvent.Restore,
                        null,
                        deviceEvent.Format,
                        deviceEvent.Payload);
                }
            }

            // FirstTimePublished is copied so status updates keep the device event's original
            // timestamp.
            if (controllerEvent != null)
                controllerEvent.FirstTimePublished = deviceEvent.FirstTimePublished;

            return controllerEvent;
        }

        /// <summary>
        /// Maps each listed device event type to the controller event of the same name; any other
        /// type gives null and the event is not converted.
        /// </summary>
        private static ControllerEventType? getControllerEvent(DeviceEventType deviceEventType)
        {
            ControllerEventType? controllerEventType = null;
            switch (deviceEventType)
            {
                case DeviceEventType.Tamper:
                    controllerEventType = ControllerEventType.Tamper;
                    break;
                case DeviceEventType.ServiceMode:
                    controllerEventType = ControllerEventType.ServiceMode;
                    break;
                case DeviceEventType.ConfigurationChange:
                    controllerEventType = ControllerEventType.ConfigurationChange;
                    break;
                case DeviceEventType.LowVoltage:
                    controllerEventType = ControllerEventType.LowVoltage;
                    break;
                case DeviceEventType.MainsFailure:
                    controllerEventType = ControllerEventType.MainsFailure;
                    break;
                case DeviceEventType.CommunicationFailure:
                    controllerEventType = ControllerEventType.CommunicationFailure;
                    break;
                case DeviceEventType.FirmwareUpgrade:
                    controllerEventType = ControllerEventType.FirmwareUpgrade;
                    break;
                case DeviceEventType.BatteryLow:
                    controllerEventType = ControllerEventType.BatteryLow;
                    break;
                case DeviceEventType.ConnectionClosed:
                    controllerEventType = ControllerEventType.ConnectionClosed;
                    break;
                case DeviceEventType.BatteryFailure:
                    controllerEventType = ControllerEventType.BatteryFailure;
                    break;
                case DeviceEventType.ConnectionStateChange:
                    controllerEventType = ControllerEventType.ConnectionStateChange;
                    break;
                case DeviceEventType.SoftwareDownloadStateChange:
                    controllerEventType = ControllerEventType.SoftwareDownloadStateChange;
                    break;
                case DeviceEventType.Reset:
                    controllerEventType = ControllerEventType.Reset;
                    break;
                case DeviceEventType.TimeChanged:
                    controllerEventType = ControllerEventType.TimeChanged;
                    break;
                case DeviceEventType.FuseFailure:
                    controllerEventType = ControllerEventType.FuseFailure;
                    break;
                case DeviceEventType.Overheat:
                    controllerEventType = ControllerEventType.Overheat;
                    break;
                case DeviceEventType.MemoryFailure:
                    controllerEventType = ControllerEventType.MemoryFailure;
                    break;
                case DeviceEventType.PowerSupplyFault:
                    controllerEventType = ControllerEventType.PowerSupplyFault;
                    break;
                case DeviceEventType.InternalFault:
                    controllerEventType = ControllerEventType.InternalFault;
                    break;
            }

            return controllerEventType;
        }

        /// <summary>
        /// Only event messages reach the heartbeat monitor, which may in turn raise
        /// OfflineStatusChanged.
        /// </summary>
        private void updateForOfflineMonitor(IMessage message)
        {
            var eventMessage = message as EventMessage;
            if (eventMessage != null)
                this.rtuHeartbeat.ProcessEvent(eventMessage);
        }

        /// <summary>
        /// Patterns are compiled before taking the lock so slow compilation does not block message
        /// processing; a bad pattern throws before anything changes, and the new list replaces the
        /// client's whole previous list.
        /// </summary>
        public void SetNotifications(string clientId, IList<string> notificationExpressions)
        {
            var expressions = notificationExpressions.Select(pattern => RegexWrapper.CreateRegex(pattern, RegexOptions.Compiled)).ToList();
            lock (this.notificationLock)
            {
                if (this.notificationSubscriptions.ContainsKey(clientId))
                    this.notificationSubscriptions[clientId] = expressions;
                else
                    this.notificationSubscriptions.Add(clientId, expressions);
            }
        }

        /// <summary>
        /// Removing an unknown client id does nothing.
        /// </summary>
        public void RemoveNotifications(string clientId)
        {
            lock (this.notificationLock)
            {
                if (this.notificationSubscriptions.ContainsKey(clientId))
                    this.notificationSubscriptions.Remove(clientId);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "siteStatusData")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "hardwareStatusData")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "connectionCache")]
        [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "rtuHeartbeat", Justification = "This item is disposed using the disposeSwallowingExceptions method.")]
        [SuppressMessage("Microsoft.Design", "CA1031:DoNotCatchGeneralExceptionTypes")]
        private void Dispose(bool disposing)
        {
            // Runs under systemLock so it cannot overlap Start or Stop.
            lock (this.systemLock)
            {
                // Only the first call gets 0 back and proceeds; later calls return at once.
                if (Interlocked.CompareExchange(ref this.disposed, 1, 0) == 1)
                    return;

                if (disposing)
                {
                    // disposed is already 1 here, so Stop's clear is skipped and only the
                    // heartbeat stop and unsubscribe run.
                    this.Stop();

                    try
                    {
                        if (this.perfCategory != null)
                        {
                            // Snapshot counters are zeroed before the category is disposed;
                            // failures here are swallowed so the component caches are still
                            // disposed.
                            this.perfCategory.SetRawValue("#SnapshotRequests", PerfCounterInstanceType.Base, 0L);
                            this.perfCategory.SetRawValue("#SnapshotResponses", PerfCounterInstanceType.Base, 0L);
                            this.perfCategory.Dispose();
                            this.perfCategory = null;
                        }

                        if (this.monitorLock != null)
                        {
                            this.monitorLock.Dispose();
                        }
                    }
                    catch
                    {
                    }

                    // Each component is disposed in its own guarded call so one failure does not
                    // prevent disposing the rest.
                    disposeSwallowingExceptions(this.rtuHeartbeat);
                    disposeSwallowingExceptions(this.siteStatusData);
                    disposeSwallowingExceptions(this.hardwareStatusData);
                    disposeSwallowingExceptions(this.connectionCache);
                }
            }
        }

        private static void disposeSwallowingExceptions(IDisposable disposedObject)
        {
            try
            {
                if (disposedObject != null)
                    disposedObject.Dispose();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reflects over the assembly that defines InputEventType and keeps enums in the
        /// Solrovia.Messaging.Enums namespace whose names end in "EventType", excluding ones whose
        /// names start with "Untranslated".
        /// </summary>
        private static IEnumerable<Type> buildEnumTypes()
        {
            Type[] assemblyTypes = Assembly.GetAssembly(typeof(InputEventType)).GetTypes();
            return from type in assemblyTypes where type.IsEnum && type.FullName.StartsWith("Solrovia.Messaging.Enums.") && type.FullName.EndsWith("EventType") && !type.Name.StartsWith("Untranslated") select type;
        }

        /// <summary>
        /// Builds the main subscription pattern from every event enum value that has a non-zero
        /// status bit, so the cache receives exactly the events that change cached status plus the
        /// extra controller events.
        /// </summary>
        private static string getFirstSubscription()
        {
            var eventTypes = buildEnumTypes();

            var throwawayList = new List<string>();
            var res = "";

            foreach (var type in eventTypes)
            {
                var enumArray = Enum.GetValues(type);
                for (var x = 0; x < enumArray.Length; x++)
                {
                    // Names shared by several enums, such as Offline in both base station and
                    // digital receiver events, are added once, since the pattern matches by name
                    // only.
                    if (!throwawayList.Contains(enumArray.GetValue(x).ToString()))
                    {
                        if (SolroviaStatusManager.GetStatusBit((Enum)enumArray.GetValue(x)) != 0UL)
                        {
                            res += enumArray.GetValue(x) + "|";
                            throwawayList.Add(enumArray.GetValue(x).ToString());
                        }
                    }
                }
            }
            res += subscriptionAttributesFormatExtraEvents;
            // Strips a trailing '|' left when the extra list adds nothing.
            res = res.TrimEnd('|');
            return string.Format(subscriptionAttributesFormat, res);
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        private static OpenAlveVikType getOpenAlveVikType(
                AlveVikChangedSystemMessage.ObjectData objectData)
        {
            // Case-insensitive parse; an unknown type name throws, which ends handling of the
            // whole change message in update's catch.
            return (OpenAlveVikType)Enum.Parse(typeof(OpenAlveVikType), objectData.ObjectType, true);
        }

        /// <summary>
        /// Handles an object change notice: the directly connected list is reloaded once when any
        /// non-Site object changed, and the blacklist is read once and shared by every object in
        /// the message.
        /// </summary>
        private void reloadDetails(AlveVikChangedSystemMessage alveVikChangedMessage)
        {
            //if any object has changed, reload the tables that are in memory
            if (alveVikChangedMessage.Objects.Any(o => getOpenAlveVikType(o) != OpenAlveVikType.Site))
                this.directlyConnectedControllers.ReloadFromDatabase();

            var blacklist = this.newControllerDataAccess.GetBlacklistedControllers();
            foreach (var objectData in alveVikChangedMessage.Objects)
                this.reloadDetails(objectData, blacklist);
        }

        /// <summary>
        /// Non-Site objects with ObjectId above 0 are deleted or inserted and updated individually;
        /// those with ObjectId 0 or less are ignored. A Site object is deleted, or otherwise
        /// reloaded with all its objects.
        /// </summary>
        private void reloadDetails(AlveVikChangedSystemMessage.ObjectData objectData, DataTable blackList)
        {
            OpenAlveVikType objectType = getOpenAlveVikType(objectData);

            if (objectType != OpenAlveVikType.Site)
            {
                if (objectData.ObjectId > 0)
                {
                    if (objectData.Deleted)
                    {
                        // The heartbeat entry and object counter change only when the site cache
                        // reports that something was actually removed.
                        var deleted = this.siteStatusData.DeleteAlveVik(objectType, objectData.ObjectId, objectData.SiteNumber);

                        if (deleted)
                        {
                            if (objectType == OpenAlveVikType.SiteController)
                            {
                                // Rebuilt from the message because the deleted entry is no longer
                                // in the cache to read it from.
                                var address = new LogicalAddress(SiteStatusCache.SiteNumberToSystemId(objectData.SiteNumber), (uint)objectData.SiteNumber, OpenAlveVikType.SiteController, (ushort)objectData.LogicalId);
                                try
                                {
                                    this.monitorLock.EnterWriteLock();
                                    this.rtuHeartbeat.RemoveSite(address);
                                }
                                finally
                                {
                                    this.monitorLock.ExitWriteLock();
                                }
                            }
                            this.perfCategory.Decrement("#ObjectsCached", PerfCounterInstanceType.Base);
                        }
                    }
                    else
                    {
                        var wasSuccessful = false;
                        var address = this.siteStatusData.UpdateInsertAlveVik(objectType, objectData.ObjectId, objectData.SiteNumber, objectData.LogicalId, out wasSuccessful);
                        // A null address means the cache could not place the object; the counter
                        // is raised only when wasSuccessful is also set.
                        if (address != null)
                        {
                            if (objectType == OpenAlveVikType.SiteController)
                            {
                                try
                                {
                                    this.monitorLock.EnterWriteLock();
                                    this.rtuHeartbeat.AddSite(address);
                                }
                                finally
                                {
                                    this.monitorLock.ExitWriteLock();
                                }
                            }
                            if (wasSuccessful)
                                this.perfCategory.Increment("#ObjectsCached", PerfCounterInstanceType.Base);
                        }
                        // Blacklist state is reapplied after any controller upsert, even one that
                        // returned no address, so a re-created controller keeps its blacklisted
                        // bit.
                        if (objectType == OpenAlveVikType.SiteController)
                        {
                            this.markBlackListedControllers(blackList);
                        }
                    }
                }
            }
            else
            {
                if (objectData.Deleted)
                {
                    this.siteStatusData.DeleteAlveVik(OpenAlveVikType.Site,
                        objectData.ObjectId, objectData.SiteNumber);
                }
                else
                {
                    this.loadSiteObjects(objectData.SiteNumber, blackList);
                }
            }
        }

        /// <summary>
        /// A topography change reloads the hardware cache from the message and the directly
        /// connected list from the database.
        /// </summary>
        private void reloadDetails(SolroviaTopographyChangedSystemMessage solroviaTopographyChangedEventMessage)
        {
            this.hardwareStatusData.ReloadDetails(solroviaTopographyChangedEventMessage);
            this.directlyConnectedControllers.ReloadFromDatabase();
        }

        /// <summary>
        /// Each blacklist row is turned into a ControllerBlacklistedEvent and handled as if it had
        /// arrived on the bus; null columns fall back to null, empty or Unknown, and an
        /// unrecognised HardwareType name throws.
        /// </summary>
        private void markBlackListedControllers(DataTable blackList)
        {
            foreach (DataRow row in blackList.Rows)
            {
                int? physicalId = null;
                string serialNumber = string.Empty;
                string ipAddress = string.Empty;
                ControllerType controllerType = ControllerType.Unknown;
                if (row["PhysicalId"] != DBNull.Value)
                {
                    physicalId = Convert.ToInt32(row["PhysicalId"]);
                }
                if (row["SerialNumber"] != DBNull.Value)
                {
                    serialNumber = row["SerialNumber"].ToString();
                }
                if (row["IPAddress"] != DBNull.Value)
                {
                    ipAddress = row["IPAddress"].ToString();
                }
                if (row["HardwareType"] != DBNull.Value)
                {
                    controllerType = (ControllerType)Enum.Parse(typeof(ControllerType), row["HardwareType"].ToString());
                }

                this.processControllerBlackListEvent(
                    new ControllerBlacklistedEvent(
                        ComponentIdentification.Current.SystemId,
                        physicalId,
                        serialNumber,
                        controllerType,
                        ipAddress,
                         false));
            }
        }

        /// <summary>
        /// The primary publishes legacy events for every controller event first; the switch then
        /// handles only the five types below, and other types change nothing here.
        /// </summary>
        private void processControllerEvent(ControllerEventMessage message)
        {
            if (this.IsPrimary)
            {
                var legacyEvents = this.legacyEventGenerator.ProcessControllerEvent(message);
                this.publishMessages(legacyEvents);
            }

            switch (message.EventType)
            {
                case ControllerEventType.ConnectionStarted:

                    try
                    {
                        // Only the start of a connection is processed; a non-matching event type
                        // becomes null through the as cast and setConnectionInformation ignores
                        // it.
                        if (!message.Restore)
                        {
                            this.setConnectionInformation(message as ControllerConnectedEvent);
                        }
                    }
                    catch
                    {
                        log.Error("Status cache was unable to process the connection message:" + message);
                    }

                    break;

                case ControllerEventType.ConnectionClosed:
                    if (this.IsPrimary)
                    {
                        // A restored connection on the primary triggers immediate version and
                        // status requests, unlike ConnectionStateChange, which waits 60 seconds on
                        // separate threads.
                        if (message.Restore)
                        {
                            this.requestControllerVersionData(message.EventAddress);

                            this.requestControllerStatus(message.EventAddress);
                        }
                    }

                    break;

                case ControllerEventType.ConnectionStateChange:
                    if (this.IsPrimary)
                    {
                        var versionThread = new Thread(this.requestVersionThreadHandler);
                        versionThread.Start(message.EventAddress);

                        var statusThread = new Thread(this.requestStatusThreadHandler);
                        statusThread.Start(message.EventAddress);
                    }
                    break;
                case ControllerEventType.SoftwareDownloadStateChange:

                    // A finished or failed verification download triggers a version request;
                    // requestControllerVersionData checks IsPrimary itself.
                    if (((ControllerSoftwareDownloadEvent)message).StateValue == SoftwareDownloadState.DownloadSuccessful
                        || ((ControllerSoftwareDownloadEvent)message).StateValue == SoftwareDownloadState.VerificationFailed)
                        this.requestControllerVersionData(message.EventAddress);
                    break;
                case ControllerEventType.ConfigurationChange:
                    {
                        var config = message as ControllerConfigurationChangeEvent;
                        if (config != null)
                            if (config.BaseConfigurationName == "SoftwareDownload")
                            {
                                this.requestControllerVersionData(message.EventAddress);
                            }
                    }
                    break;

            }
        }

        /// <summary>
        /// Only blacklist events with a Site address change the cache; the blacklisted bit is
        /// always written to the controller with logical id 1 of that site, timestamped now.
        /// </summary>
        private void processControllerBlackListEvent(ControllerBlacklistedEvent message)
        {
            if (message.EventAddress.NodeType == NodeType.Site)
                this.updateStatusCache(
                    (int)(message.EventAddress.NodeId),
                    (int)(1),
                    (OpenAlveVikType.SiteController),
                    DateTime.UtcNow,
                    message.Restore,
                    SolroviaStatusManager.GetStatusBit(ControllerEventType.Blacklisted));
        }

        /// <summary>
        /// Applies a controller connection: sets the ConnectionStarted state, then for Pcl8001
        /// connections updates offline, verification and encryption bits and may queue hardware
        /// detection. Failures are logged and do not leave the method.
        /// </summary>
        private void setConnectionInformation(ControllerConnectedEvent message)
        {
            try
            {
                if (message != null)
                {
                    var address = SiteStatusCache.GetControllerAddress((int)message.EventAddress.NodeId, (int)message.ObjectId);

                    // A Pcl8001 connection from a site not yet in the directly connected list
                    // reloads the list from the database so the new site is recognised.
                    if (message.ProtocolType == ControllerProtocolType.Pcl8001)
                    {
                        var connectedDirectly = this.directlyConnectedControllers.IsSiteConnectedDirectly(address.NodeId);

                        if (!connectedDirectly)
                        {
                            this.directlyConnectedControllers.ReloadFromDatabase();
                        }
                    }

                    // A controller not in the status cache gets no state update.
                    ShortStatus status = this.siteStatusData.GetDeviceStatus(address);

                    //Update the Cache statuses if we can find the status in the status cache
                    //and we have address info
                    if ((status != null) &&
                       (message.LogicalSourceAddress != null) &&
                       (message.EventAddress != null))
                    {
                        // Captured before any update so the checks below compare against the state
                        // prior to this connection.
                        var currentStatus = status.Status;
                        this.updateStatusCache(
                            (int)(message.EventAddress.NodeId),
                            (int)(message.ObjectId),
                            (OpenAlveVikType.SiteController),
                            message.FirstTimePublished,
                            message.Restore,
                            SolroviaStatusManager.GetStatusBit(ControllerEventType.ConnectionStarted),
                            0,
                            false,
                            message.LogicalSourceAddress.NodeId,
                            message.PortGroupId);

                        if (message.ProtocolType == ControllerProtocolType.Pcl8001)
                        {
                            // If the controller was marked closed, this connection clears the
                            // offline notification.
                            if (((currentStatus & SolroviaStatusManager.GetStatusBit(ControllerEventType.ConnectionClosed)) > 0) && (message.ProtocolType != ControllerProtocolType.Unknown))
                            {
                                this.notifyControllerOfflineChange(message.EventAddress, true);
                            }

                            // Unencrypted or protected-reply sessions restore both verification
                            // bits when either is set, and update the two encryption flags in
                            // opposite directions when the encrypted-download flag is clear.
                            if (message.Authentication == ControllerAuthenticationMode.NoAuthentication
                                || message.Authentication == ControllerAuthenticationMode.ProtectedReply)
                            {
                                if (((currentStatus & SolroviaStatusManager.GetStatusBit(ControllerEventType.SecureIdentityVerified)) > 0)
                                    || ((currentStatus & SolroviaStatusManager.GetStatusBit(ControllerEventType.ControllerVerificationFailed)) != 0))
                                {
                                    this.updateStatusCache(
                                        (int)(message.EventAddress.NodeId),
                                        (int)(message.ObjectId),
                                        (OpenAlveVikType.SiteController),
                                        message.FirstTimePublished,
                                        true,
                                        SolroviaStatusManager.GetStatusBit(ControllerEventType.SecureIdentityVerified)
                                        | SolroviaStatusManager.GetStatusBit(ControllerEventType.ControllerVerificationFailed));
                                }
                                if ((currentStatus & encryptedDownloadStateBit) == 0)
                                {
                                    this.updateStatusCache(
                                         (int)(message.EventAddress.NodeId),
                                         (int)(message.ObjectId),
                                         (OpenAlveVikType.SiteController),
                                         message.FirstTimePublished,
                                         true,
                                         failedDownloadEncryptionBit);
                                    this.updateStatusCache(
                                         (int)(message.EventAddress.NodeId),
                                         (int)(message.ObjectId),
                                         (OpenAlveVikType.SiteController),
                                         message.FirstTimePublished,
                                         false,
                                         encryptedDownloadStateBit);
                                }

                            }
                            else if (message.Authentication == ControllerAuthenticationMode.Encrypted)
                            {
                                // Encrypted sessions restore a failed verification, and update the
                                // two encryption flags in the opposite direction when the
                                // failed-download flag is clear.
                                if (((currentStatus & SolroviaStatusManager.GetStatusBit(ControllerEventType.ControllerVerificationFailed)) != 0))
                                {
                                    this.updateStatusCache(
                                        (int)(message.EventAddress.NodeId),
                                        (int)(message.ObjectId),
                                        (OpenAlveVikType.SiteController),
                                        message.FirstTimePublished,
                                        true,
                                        SolroviaStatusManager.GetStatusBit(ControllerEventType.ControllerVerificationFailed));
                                }
                                if ((currentStatus & failedDownloadEncryptionBit) == 0)
                                {
                                    this.updateStatusCache(
                                        (int)(message.EventAddress.NodeId),
                                        (int)(message.ObjectId),
                                        (OpenAlveVikType.SiteController),
                                        message.FirstTimePublished,
                                        true,
                                        encryptedDownloadStateBit);
                                    this.updateStatusCache(
                                         (int)(message.EventAddress.NodeId),
                                         (int)(message.ObjectId),
                                         (OpenAlveVikType.SiteController),
                                         message.FirstTimePublished,
                                         false,
                                         failedDownloadEncryptionBit);
                                }
                            }

                            // The outer test compares the full physical address with its port, the
                            // inner one only the part before the first colon. With "IP:3001"
                            // stored as "IP", the outer test passes and the inner fails, so no
                            // work is queued.
                            if (status.RtuPointAddresses != null
                                && !string.IsNullOrEmpty(message.PhysicalAddress)
                                && this.IsPrimary
                                && (status.RtuType == ControllerType.Unknown || (!status.RtuPointAddresses.ContainsKey(message.ControllerPortId)
                                || status.RtuPointAddresses[message.ControllerPortId].CompareTo(message.PhysicalAddress) != 0)))
                            {
                                string ipAddress = message.PhysicalAddress;
                                // Split always returns at least one element, so ipAddress is the
                                // text before the first colon, or the whole string if there is
                                // none.
                                string[] strSpliter = message.PhysicalAddress.Split(':');
                                if (strSpliter.Length > 0)
                                    ipAddress = strSpliter[0];

                                // We need to try to figure out the type of hardware it is
                                if ((status.RtuType == ControllerType.Unknown
                                    || (!status.RtuPointAddresses.ContainsKey(message.ControllerPortId)
                                    || status.RtuPointAddresses[message.ControllerPortId].CompareTo(ipAddress) != 0)))
                                {
                                    // Hardware detection runs on the thread pool because it reads
                                    // and writes the database; the same ShortStatus instance is
                                    // passed and changed there.
                                    ThreadPool.QueueUserWorkItem(this.startSetControllerDetails, new object[] { status, message });
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Status Cache failed to update the connection information.", ex);
            }
        }

        /// <summary>
        /// Unpacks the {status, message} pair queued by setConnectionInformation and logs failures,
        /// because an unhandled exception on a thread pool thread ends the process.
        /// </summary>
        private void startSetControllerDetails(object args)
        {
            try
            {
                this.setControllerDetails((ShortStatus)((object[])args)[0], (ControllerConnectedEvent)((object[])args)[1]);
            }
            catch (Exception ex)
            {
                log.Error("Status Cache failed to update the Controller Details", ex);
            }
        }

        /// <summary>
        /// Hardware creation runs only for a database-backed controller whose type is still
        /// Unknown, and only on the primary; the port address update runs on every instance.
        /// </summary>
        private void setControllerDetails(ShortStatus status, ControllerConnectedEvent message)
        {
            // We need to try to figure out the type of hardware it is
            if ((status.RtuType == ControllerType.Unknown) && (status.DBId > 0))
            {
                //because messages are not received in the order they were sent I need
                //to check if the Unknown gets changes to any hardware type
                if (this.IsPrimary)
                {
                    var createMessages = this.createController(status, message);
                    this.publishMessages(createMessages);
                }
            }

            if (!status.RtuPointAddresses.ContainsKey(message.ControllerPortId)
                    || status.RtuPointAddresses[message.ControllerPortId].CompareTo(message.PhysicalAddress) != 0)
            {
                this.setControllerPortAddress(message, status);
            }
        }

        /// <summary>
        /// Fills in an Unknown controller from its first connection. Under controllerUpdateLock it
        /// saves the hardware type, creates and saves all ports, possibly configures connections,
        /// and returns change and command messages for the caller to publish.
        /// </summary>
        private IEnumerable<IMessage> createController(ShortStatus status, ControllerConnectedEvent message)
        {
            var resultMessages = new List<IMessage>();
            var controllerDbId = status.DBId;
            var controller = this.ObjectDataAccess.CreateAlveVik(controllerDbId) as Controller;

            lock (this.controllerUpdateLock)
            {
                // Proceeds only when the database still says Unknown and the cached type differs
                // from the reported one, so a repeated connection event with the same type does
                // nothing.
                if (controller != null
                        && controller.HardwareType == HardwareType.Unknown
                        && status.RtuType != message.RtuType)
                {
                    HardwareType hardwareType = HardwareType.Unknown;
                    switch (message.RtuType)
                    {
                        case ControllerType.LPLUS:
                            hardwareType = HardwareType.LPlus;
                            break;
                        case ControllerType.XIC8K:
                            hardwareType = HardwareType.XIC;
                            break;
                        case ControllerType.ACCESS:
                            // An ACCESS controller whose hardware description is exactly "8002"
                            // gets its own hardware type; any other description gives PXCL.
                            if (message.HardwareDescription == "8002")
                            {
                                hardwareType = HardwareType.Codan_8002;
                            }
                            else
                            {
                                hardwareType = HardwareType.PXCL;
                            }
                            break;
                        case ControllerType.XIC5K:
                            hardwareType = HardwareType.LPlus_5k;
                            break;
                    }

                    // Unmapped controller types save nothing, but status.RtuType is still updated
                    // below, so later connections of that controller skip creation.
                    if (hardwareType != HardwareType.Unknown)
                    {
                        //just in case the message gets processed twice
                        if (this.IsPrimary && controller.HardwareType == HardwareType.Unknown)
                        {
                            controller.HardwareType = hardwareType;
                            controller.RtuType = hardwareType;
                            this.ObjectDataAccess.SaveAlveVik(controller);

                            var isFirstEthernetPort = true;
                            var ports = controller.CreateAllPorts();
                            if (ports != null)
                            {
                                var baseAddress = 1;
                                // Ports get logical ids 1..n in creation order; e.g. Ethernet,
                                // serial modem, Ethernet gives ids 1, 2, 3 and groups 1, 2, 4.
                                for (var i = 0; i < ports.Length; i++)
                                {
                                    ports[i].ParentId = controller.Id;
                                    ports[i].LogicalId = baseAddress + i;

                                    if (ports[i].PortType == SolroviaPortType.EthernetPort)
                                    {
                                        if (isFirstEthernetPort)
                                        {
                                            ports[i].ControllerPortGroupId = DefaultIPPortGroup;
                                            isFirstEthernetPort = false;
                                        }
                                        else
                                        {
                                            ports[i].ControllerPortGroupId = SecondaryIPPortGroup;
                                        }
                                    }
                                    else if (ports[i].PortType == SolroviaPortType.SerialModemPort)
                                    {
                                        ports[i].ControllerPortGroupId = DefaultModemPortGroup;
                                    }

                                    // Each saved port produces a change message so other caches
                                    // load it.
                                    var portDbId = this.ObjectDataAccess.SaveAlveVik(ports[i]);
                                    resultMessages.Add(new AlveVikChangedSystemMessage(
                                                        ConsumerAddress,
                                                        portDbId,
                                                        (int)(status.Address.NodeId),
                                                        ports[i].LogicalId,
                                                        OpenAlveVikType.SolroviaDevice.ToString(),
                                                        ports[i].ObjectName,
                                                        false));
                                }

                                if (ports.Length > 0)
                                {
                                    log.Debug(() => string.Format("Creating connection table for controller {0} (new or changed hardware).", controllerDbId));

                                    var connections = controller.ControllerConnections;

                                    // For LPlus_5k hardware a connection change notice is sent and
                                    // no connection table is built; other types build one only
                                    // when the controller has none.
                                    if (hardwareType == HardwareType.LPlus_5k)
                                    {
                                        resultMessages.Add(this.build8003ConnectionCommand(status.Address));
                                    }
                                    else if (connections.Count == 0)
                                    {
                                        DataSet connectionData = this.ObjectDataAccess.GetProtocolServicePortConnections();
                                        var processer = new ControllerConnectionProcessor(connectionData);
                                        processer.FillControllerConnectionCollection((int)controllerDbId, connections, ports);

                                        if (connections.Count > 0)
                                        {
                                            this.ObjectDataAccess.UpdateControllerConnections(controllerDbId, connections);
                                            // The parameter command is sent only when the site is
                                            // directly connected.
                                            if (this.GetConnectedDirectly(message.EventAddress.NodeId))
                                            {
                                                resultMessages.Add(this.build8001ConnectionCommand(status.Address, controller, connections));
                                            }
                                        }
                                    }
                                }

                                if (log.IsInfoEnabled)
                                    log.Info("Cache has create Ports for Controller Id :  " + controllerDbId.ToString(CultureInfo.InvariantCulture));
                            }

                            // The controller change message follows the port messages in the
                            // returned list.
                            resultMessages.Add(new AlveVikChangedSystemMessage(
                                ConsumerAddress,
                                controller.Id,
                                (int)(status.Address.NodeId),
                                controller.LogicalId,
                                OpenAlveVikType.SiteController.ToString(),
                                controller.ObjectName,
                                false));

                        }
                    }

                    // Cached type is updated whenever the outer check passed, including when
                    // nothing was saved.
                    status.RtuType = message.RtuType;
                }
            }

            return resultMessages;
        }

        /// <summary>
        /// Targets the site node (system and node id only), with the controller's object id in the
        /// command, a two-minute lifetime, and the configured system connection as identifier.
        /// </summary>
        private CommandMessage build8003ConnectionCommand(LogicalAddress address)
        {
            var command = new ControllerConfigurationChangeNotifyCommand();

            command.LogicalSourceAddress = this.ConsumerAddress;
            command.LogicalTargetAddress = new LogicalAddress(address.SystemId, address.NodeId);
            command.ObjectId = (int)address.ObjectId;
            command.TimeToLive = new TimeSpan(0, 2, 0);
            command.NotifyType = ConfigurationChangeType.ConnectionChanged;
            command.Identifier = "/Connection/" + systemConnectionId;

            return command;
        }

        /// <summary>
        /// Fills exactly eight address slots: the first connections.Count from the connection table
        /// and the rest with an invalid placeholder entry; connections beyond the eighth are not
        /// sent.
        /// </summary>
        private CommandMessage build8001ConnectionCommand(LogicalAddress address, Controller controller, ControllerConnectionCollection connections)
        {
            var command = new ControllerSetEmcsParametersCommand();
            command.LogicalSourceAddress = this.ConsumerAddress;
            command.LogicalTargetAddress = new LogicalAddress(address.SystemId, address.NodeId);
            command.ObjectId = controller.LogicalId;
            command.TimeToLive = new TimeSpan(0, 2, 0);
            command.MessageResponseTime = 10;
            command.MessageRetries = 3;
            command.CommandIdleTimer = 10;
            command.DtpIdleTimer = 10;
            command.EventIdleTimer = 10;
            command.OpenWaitTimer = 10;
            command.SystemId = 0;
            command.EnableEmcsOnlyInDisaster = SystemSection.Current.DisasterOnlyEmcs;

            for (int i = 0; i < 8; ++i)
            {
                if (i < connections.Count)
                {
                    var entry = new ControllerProtocolServiceAddressEntry();
                    entry.AddressFieldValid = true;
                    // Heartbeat type and physical port are stored 1-based in the connection table
                    // and sent 0-based, e.g. port 1 becomes 0.
                    entry.ControllerHeartbeatType = connections[i].HeartbeatTypeLogicalId - 1;
                    entry.ControllerPhysicalPort = connections[i].ControllerPortPhysicalId - 1;
                    entry.EnableDtpTransfers = connections[i].DataTransferAllowed;
                    entry.AlternativeRouter = connections[i].UseAlternativeRouter ? 1 : 0;
                    entry.LowPriorityConnection = connections[i].LowEventsAllowed;

                    entry.OperateInDisasterMode = connections[i].OperateInDisasterMode;

                    //To avoid error 481 Lite Plus controller
                    entry.EncryptionMacType = Messaging.Enums.ControllerAuthenticationType.AuthenticateOnly;

                    entry.ProtocolType = connections[i].ProtocolType;

                    // Event reporting must be enabled if we use high or low event reporting connections
                    entry.EnableEventReporting = connections[i].HighEventsPreferred || connections[i].LowEventsAllowed;

                    // An IP address with an optional port is split: "IP:4000" sends port 4000, a
                    // bare IP or an unparsable port sends 3435. Any other non-empty address is
                    // sent as a high-level address, and an empty one sets neither field.
                    if (Regex.Match(connections[i].Address, validIpAddressRegEx).Success)
                    {
                        var temp = connections[i].Address.Split(':');
                        if (temp.Length > 0)
                            entry.IPAddress = temp[0];

                        var portFound = false;
                        if (temp.Length > 1)
                        {
                            int port;
                            if (int.TryParse(temp[1], out port))
                            {
                                entry.IPDestinationPort = port;
                                portFound = true;
                            }
                        }

                        if (!portFound)
                            entry.IPDestinationPort = 3435;

                        entry.HighLevelAddress = string.Empty;
                    }
                    else if (!string.IsNullOrEmpty(connections[i].Address))
                    {
                        entry.IPAddress = string.Empty;
                        entry.HighLevelAddress = connections[i].Address;
                    }

                    entry.ProtocolServiceAddress = 0;
                    entry.UseTcp = true;

                    command.SetProtocolServiceAddressEntry(i, entry);
                }
                else
                {
                    command.SetProtocolServiceAddressEntry(
                        i,
                        new ControllerProtocolServiceAddressEntry(
                            addressFieldValid: false,
                            useTcp: false,
                            enableEventReporting: false,
                            enableFullDataEncryption: false,
                            operateInDisasterMode: false,
                            lowPriorityConnection: false,
                            protocolServiceAddress: 0,
                            enableDtpTransfers: true,
                            alternativeRouter: 0,
                            encryptionMacType: ControllerAuthenticationType.AuthenticateOnly,
                            hashType: HashType.None,
                            protocolType: MessageFormat.Pcl8000V2,
                            ipDestinationPort: 3435,
                            controllerHeartbeatType: 0,
                            controllerPhysicalPort: 0,
                            ipAddress: string.Empty,
                            highLevelAddress: string.Empty,
                            nonImportantCount: 0
                            ));
                }
            }

            return command;
        }

        /// <summary>
        /// Stores the port's IP address: text after the last colon is treated as a port. With no
        /// colon, or one at position 0, the whole string is used; if the prefix does not parse, the
        /// whole string is tried, e.g. "fe80::1" fails as "fe80:" but parses whole.
        /// </summary>
        private void setControllerPortAddress(ControllerConnectedEvent message, ShortStatus status)
        {
            if (!string.IsNullOrEmpty(message.PhysicalAddress))
            {
                int addressEndIdx = message.PhysicalAddress.LastIndexOf(':');
                if (addressEndIdx < 1)
                    addressEndIdx = message.PhysicalAddress.Length;

                IPAddress ip;
                if (!IPAddress.TryParse(message.PhysicalAddress.Substring(0, addressEndIdx), out ip))
                {
                    IPAddress.TryParse(message.PhysicalAddress, out ip);
                }

                // The parsed address is compared in normalised form, so only a real change writes
                // to the database (on the primary) and updates the in-memory port map.
                if (ip != null && (!status.RtuPointAddresses.ContainsKey(message.ControllerPortId) || string.CompareOrdinal(ip.ToString(), status.RtuPointAddresses[message.ControllerPortId]) != 0))
                {
                    if (this.IsPrimary)
                    {
                        this.ObjectDataAccess.UpdateControllerPort(status.DBId, message.ControllerPortId, ip.ToString());
                    }

                    if (!status.RtuPointAddresses.ContainsKey(message.ControllerPortId))
                    {
                        status.RtuPointAddresses.Add(message.ControllerPortId, ip.ToString());
                    }
                    else
                    {
                        status.RtuPointAddresses[message.ControllerPortId] = ip.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Posts a ConnectionClosed event with restore equal to online for a directly connected
        /// controller with known connection status. The same state is not posted again within one
        /// minute of the last post; the first notification, where OfflineNotified is null, always
        /// goes out.
        /// </summary>
        private void notifyControllerOfflineChange(LogicalAddress eventAddress, bool online)
        {
            if (this.IsPrimary)
            {
                var status = this.connectionCache.GetConnectionStatus(eventAddress);
                var connectedDirectly = this.directlyConnectedControllers.IsSiteConnectedDirectly(eventAddress.NodeId);

                //if not connected then don't notify the process
                if ((status != null) && connectedDirectly)
                {
                    lock (this.notifyLock)
                    {
                        if (status.OfflineNotified != null)
                        {
                            var recheckTime = new TimeSpan(0, 1, 0);

                            //if we are offline and notify we are offline just return or
                            //if we have not waited long enough carry on
                            if (((online && !status.OfflineNotified.Value) ||
                                 (!online && status.OfflineNotified.Value)) &&
                                ((DateTime.UtcNow - status.LastOfflineNotifyTime) < recheckTime))
                            {
                                return;
                            }
                        }

                        // Set under notifyLock before publishing so a concurrent call sees the new
                        // state and is suppressed.
                        status.OfflineNotified = !online;
                    }

                    this.postControllerEvent(
                        eventAddress,
                        ControllerEventType.ConnectionClosed,
                        online);

                    // Updated after publishing and outside the lock.
                    status.LastOfflineNotifyTime = DateTime.UtcNow;
                }
            }
        }

        /// <summary>
        /// Builds the event as coming from this component, timestamped now, with the object id
        /// taken from the address.
        /// </summary>
        private void postControllerEvent(LogicalAddress eventAddress, ControllerEventType controllerEventType, bool restore)
        {
            if (this.IsPrimary)
            {
                var message = new ControllerEventMessage(
                        eventAddress,
                        this.ConsumerAddress,
                        DateTime.UtcNow,
                        (uint)eventAddress.ObjectId,
                        string.Empty,
                        string.Empty,
                        CauseType.NoCause,
                        null,
                        controllerEventType,
                        restore,
                        MessageFormat.None,
                        null);

                this.publishMessage(message);
            }
        }

        /// <summary>
        /// On the primary, a protocol service reporting a service status problem (restore false) is
        /// marked offline in the connection cache and the resulting messages are published.
        /// </summary>
        private void processServerEventMessage(ServerEventMessage message)
        {
            var eventAddress = message.EventAddress;
            if (this.IsPrimary && (eventAddress != null))
            {
                if (eventAddress.NodeType == NodeType.ProtocolService)
                {
                    if (message.EventType == ServerEventType.ServiceStatus
                        && !message.Restore)
                    {
                        var response = this.connectionCache.MarkProtocolServiceOffline((int)eventAddress.NodeId);
                        this.publishMessages(response);
                    }
                }
            }
        }

        private void updateStatusCache(int siteId, int logicalId, OpenAlveVikType alveVikType, DateTime firstTimePublished, bool restore, ulong s)
        {
            // Fills the extra arguments with 0, false, 0 and an empty CompoundId.
            this.updateStatusCache(siteId, logicalId, alveVikType, firstTimePublished, restore, s, 0, false, 0, new CompoundId());
        }

        private void updateStatusCache(int siteId, int logicalId, OpenAlveVikType alveVikType, DateTime firstTimePublished, bool restore, ulong s, int devicePort, bool fullState, uint protocolServiceId, CompoundId portGroupId)
        {
            this.siteStatusData.UpdateObjectState(siteId, logicalId, alveVikType, firstTimePublished, restore, s, devicePort, fullState, protocolServiceId, portGroupId);
        }

        /// <summary>
        /// Restores state from a snapshot under the write lock: site and legacy state always,
        /// heartbeat entries and hardware stations only when present. Errors are logged and the
        /// result is always true.
        /// </summary>
        public bool ProcessStatusSnapshotResponse(Snapshot snapshot)
        {
            try
            {
                this.monitorLock.EnterWriteLock();

                try
                {
                    if (snapshot != null)
                    {
                        var siteSnapshot = snapshot.SiteStates;
                        var heartbeatData = snapshot.HeartbeatData;
                        var communicationHardware = snapshot.BaseStationStates;
                        var legacyStates = snapshot.LegacyStates;

                        this.siteStatusData.ProcessSnapshot(siteSnapshot);
                        this.legacyStatusCache.ProcessLegacyStatusSnapshot(legacyStates);

                        if (heartbeatData != null && this.rtuHeartbeat != null)
                        {
                            this.rtuHeartbeat.RemoveAll();
                            // Entries with a future deadline keep the remaining time, e.g. one due
                            // four minutes from now is re-added with about four minutes; past ones
                            // are re-added with the default timeout.
                            foreach (KeyValuePair<LogicalAddress, DateTime> heartbeat in heartbeatData)
                            {
                                if (heartbeat.Value > DateTime.UtcNow)
                                {
                                    this.rtuHeartbeat.AddSite(heartbeat.Key, heartbeat.Value.ToUniversalTime() - DateTime.UtcNow);
                                }
                                else
                                {
                                    this.rtuHeartbeat.AddSite(heartbeat.Key);
                                }
                            }
                        }

                        if (communicationHardware != null)
                        {
                            // The snapshot's station collection is assigned as the hardware
                            // cache's station set.
                            this.hardwareStatusData.CommunicationHardwareStations = communicationHardware;
                        }
                    }

                    this.perfCategory.Increment("#SnapshotResponses", PerfCounterInstanceType.Base);
                }
                finally
                {
                    this.monitorLock.ExitWriteLock();
                }
            }
            catch (Exception ex)
            {
                log.Error("processStatusSnapshotResponse failed to create the Cache data.", ex);
            }

            return true;
        }

        /// <summary>
        /// Does nothing after disposal; empties the heartbeat monitor, site and hardware caches,
        /// but not the legacy, system or directly connected data.
        /// </summary>
        private void clear()
        {
            if (this.disposed != 0)
                return;

            try
            {
                this.monitorLock.EnterWriteLock();

                this.rtuHeartbeat.RemoveAll();
                this.siteStatusData.Clear();
                this.hardwareStatusData.Clear();
            }
            finally
            {
                this.monitorLock.ExitWriteLock();
            }

            try
            {
                this.perfCategory.SetRawValue("#EventsReceived", PerfCounterInstanceType.Base, 0);
                this.perfCategory.SetRawValue("#ObjectsCached", PerfCounterInstanceType.Base, 0);
            }
            catch (Exception ex)
            {
                log.Warn("StatusCache failed to reset performance counters.", ex);
            }
        }

        /// <summary>
        /// Sends one hardware status command to each protocol service listed in the database;
        /// failures are logged so Start continues.
        /// </summary>
        private void requestCommunicationHardwareStatus()
        {
            try
            {
                var protocolServices = this.GetProtocolServices();

                if (protocolServices != null)
                {
                    this.publishMessages(
                        protocolServices.Select(
                            protocolServiceAddress => new BaseStationHardwareStatusCommand(
                                                        this.ConsumerAddress,
                                                        protocolServiceAddress,
                                                        defaultCommandTimeToLive)));
                }
            }
            catch (Exception ex)
            {
                log.Error("Failed to request communication hardware status from the protocol services.", ex);
            }
        }

        /// <summary>
        /// Only responses not sent by a cache component and carrying exactly 50 status entries are
        /// answered; the response's target address is passed as the source of the new response,
        /// with no target.
        /// </summary>
        private void updateResponseAndForward(BaseStationLegacyGetControllerGroupStatusResponse response)
        {
            if (response.LogicalSourceAddress.Type != NodeType.EmcsComponent)
            {
                if (response.GraphicStatusList.Length == 50)
                {
                    this.createResponse(response.LogicalTargetAddress, null, response.ControllerGroupId, response.FirstControllerId, response.GraphicStatusList, response.ResponseUniqueId);
                }
            }
        }

        /// <summary>
        /// Only the primary answers legacy group status commands from Gms clients.
        /// </summary>
        private void respondToGmsLegacyGetControllerGroupStatusCommand(
            BaseStationLegacyGetControllerGroupStatusCommand gmsLegacyGetControllerGroupStatusCommand)
        {
            if (this.IsPrimary)
            {
                var messages = this.legacyResponseGenerator.GenerateCommandsOrResponses(gmsLegacyGetControllerGroupStatusCommand);
                this.publishMessages(messages);
            }
        }

        private void createResponse(LogicalAddress sourceAddress, LogicalAddress targetAddress, int controllerGroupId, int firstControllerId, ICollection<ControllerLegacyStatus> hardwareStateList, string responseUniqueId)
        {
            if (this.IsPrimary)
            {
                var messages = this.legacyResponseGenerator.GenerateResponseFromCache(sourceAddress, targetAddress, controllerGroupId, firstControllerId, hardwareStateList, responseUniqueId);
                this.publishMessages(messages);
            }
        }

        private void publishMessage(IMessage message)
        {
            this.publishMessages(new List<IMessage> { message });
        }

        /// <summary>
        /// Each message is published only before any message has been handled (currentMessageUId
        /// -1) or when the current id is above blockMessagesUntil.
        /// </summary>
        private void publishMessages(IEnumerable<IMessage> messages)
        {
            if (this.publisher == null && this.service != null)
            {
                this.publisher = new Publisher(this.service, "StatusCache");
            }

            if (this.publisher != null)
            {
                foreach (var message in messages)
                {
                    if (this.currentMessageUId == -1 || this.blockMessagesUntil < this.currentMessageUId)
                        this.publisher.Notify(message);
                }
            }
        }

        /// <summary>
        /// Needs at least two version entries. With ActiveChip 1 entry 0 ("Id : Version") is active
        /// and entry 1 standby; any other value swaps them, e.g. ActiveChip 2 makes entry 1 active,
        /// and sets SecondaryChip.
        /// </summary>
        private void processControllerRequestVersionResponse(ControllerRequestVersionResponse versionResponse)
        {
            if (versionResponse != null)
            {
                if (versionResponse.SoftwareVersionList.Length >= 2)
                {
                    if (this.blockMessagesUntil < this.currentMessageUId)
                    {
                        var current = versionResponse.SoftwareVersionList[0].Id + " : "
                                    + versionResponse.SoftwareVersionList[0].Version;
                        var backup = versionResponse.SoftwareVersionList[1].Id + " : "
                                     + versionResponse.SoftwareVersionList[1].Version;

                        this.updateControllerVersionData(
                            versionResponse.LogicalSourceAddress,
                            (versionResponse.ActiveChip == 1) ? current : backup,
                            (versionResponse.ActiveChip != 1) ? current : backup,
                            (versionResponse.ActiveChip == 1) ? ControllerRestartType.PrimaryChip : ControllerRestartType.SecondaryChip);
                    }
                }
            }
        }

        /// <summary>
        /// Only the primary asks, with a two-minute command lifetime.
        /// </summary>
        private void requestControllerVersionData(LogicalAddress logicalAddress)
        {
            try
            {
                if (this.IsPrimary)
                {
                    if (this.blockMessagesUntil < this.currentMessageUId)
                    {
                        this.publishMessage(new ControllerRequestVersionCommand(this.ConsumerAddress, logicalAddress, new TimeSpan(0, 2, 0), 1));
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Status Cache failed to request Controller version information.", ex);
            }
        }

        /// <summary>
        /// Runs on a dedicated thread: the gate is checked before the 60-second sleep and again
        /// inside the request method afterwards.
        /// </summary>
        private void requestVersionThreadHandler(object obj)
        {
            try
            {
                if (this.blockMessagesUntil < this.currentMessageUId)
                {
                    var address = obj as LogicalAddress;
                    Thread.Sleep(60000);
                    this.requestControllerVersionData(address);
                }
            }
            catch (Exception ex)
            {
                log.Error("Status Cache failed to request Controller version information from separate thread.", ex);
            }
        }

        /// <summary>
        /// Same pattern as the version handler, for a short status request.
        /// </summary>
        private void requestStatusThreadHandler(object obj)
        {
            try
            {
                if (this.blockMessagesUntil < this.currentMessageUId)
                {
                    var address = obj as LogicalAddress;
                    Thread.Sleep(60000);
                    this.requestControllerStatus(address);
                }
            }
            catch (Exception ex)
            {
                log.Error("Status Cache failed to request Controller status information from separate thread.", ex);
            }
        }

        [SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic")]
        [SuppressMessage("Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "logicalAddress")]
        private void requestControllerStatus(LogicalAddress logicalAddress)
        {
            try
            {
                if (this.blockMessagesUntil < this.currentMessageUId)
                {
                    this.publishMessage(new ControllerRequestStatusCommand(this.ConsumerAddress, logicalAddress, defaultCommandTimeToLive, 1, SiteStatusType.Short, SiteStatusOptions.NoControllerTest));
                }
            }
            catch (Exception ex)
            {
                log.Error("Status Cache failed to request Controller version information.", ex);
            }
        }

        /// <summary>
        /// The active chip is saved only while the controller has neither chip recorded; the
        /// firmware version strings are written on every call past the gate.
        /// </summary>
        private void updateControllerVersionData(LogicalAddress logicalAddress, string activeVersion, string standByVersion, ControllerRestartType activeChip)
        {
            try
            {
                if (this.IsPrimary)
                {
                    ShortStatus controllerStatus = this.siteStatusData.GetDeviceStatus(logicalAddress);

                    if (controllerStatus != null)
                    {
                        var controller = this.ObjectDataAccess.CreateAlveVik(controllerStatus.DBId) as Controller;
                        if (controller != null && (this.blockMessagesUntil < this.currentMessageUId))
                        {
                            if (controller.ActiveChip != ControllerRestartType.PrimaryChip
                                    && controller.ActiveChip != ControllerRestartType.SecondaryChip)
                            {
                                controller.ActiveChip = activeChip;
                                this.ObjectDataAccess.SaveAlveVik(controller);
                            }
                        }
                        if (this.blockMessagesUntil < this.currentMessageUId)
                            this.ObjectDataAccess.UpdateControllerFirmwareVersion(
                            controllerStatus.DBId,
                            activeVersion,
                            standByVersion,
                            activeChip.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Status Cache failed to update Controller version information.", ex);
            }
        }

        /// <summary>
        /// This method builds lookup functions (areas, readers and doors) for the specific site.
        /// </summary>
        /// <param name="siteNo">Site number.</param>
        /// <param name="inputLookup">Input point number look-up.</param>
        /// <param name="readerLookup">Reader point number look-up.</param>
        /// <param name="doorLookup">Door point number look-up.</param>
        private void buildPointAreaLookups(int siteNo, out IDictionary<int, int> inputLookup, out IDictionary<int, int> readerLookup, out IDictionary<int, int> doorLookup)
        {
            // One query serves all three lookups.
            var pointAreas = this.objectDataAccess.GetPointAreasOfOneSite(siteNo);

            inputLookup = buildPointLookup(pointAreas, "Input");
            readerLookup = buildPointLookup(pointAreas, "Reader");
            doorLookup = buildPointLookup(pointAreas, "Door");
        }

        /// <summary>
        /// When a point number appears in several rows, the area from its first row is kept.
        /// </summary>
        private static IDictionary<int, int> buildPointLookup(DataTable pointAreas, string pointType)
        {
            return pointAreas
                .AsEnumerable()
                .Where(row => row.Field<string>("PointType") == pointType)
                .GroupBy(row => row.Field<int>("PointNo"))
                .Select(group => group.First()) // returns one value for each point no.
                .ToDictionary(row => row.Field<int>("PointNo"), row => row.Field<int>("AreaNo"));
        }

        /// <summary>
        /// Raised by the heartbeat monitor; offline becomes online false. Only directly connected
        /// controllers with connection status are passed on, and errors are logged so they do not
        /// reach the monitor.
        /// </summary>
        private void rtuHeartbeat_OfflineStatusChanged(object sender, RtuHeartbeatEventArgs e)
        {
            try
            {
                var status = this.connectionCache.GetConnectionStatus(e.RtuAddress);
                var connectedDirectly = this.directlyConnectedControllers.IsSiteConnectedDirectly(e.RtuAddress.NodeId);

                //if not connected then don't notify the process
                if ((status != null) && connectedDirectly)
                {
                    this.notifyControllerOfflineChange(e.RtuAddress, !e.Offline);
                }
            }
            catch (Exception ex)
            {
                log.Error("Status Cache failed to mark a controller offline.", ex);
            }
        }
    }
}
