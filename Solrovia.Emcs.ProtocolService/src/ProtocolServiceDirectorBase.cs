/*
 * Builds the protocol service's message pipeline and keeps track of the external applications that
 * subscribe through it. The constructor wires a rule controller, command and acknowledge
 * processors, an inbound processor, a device manager and an outbound processor in dependency
 * order, and a sync-context processor runs posted work. Device manager events drive a dictionary
 * of per-application ConsumerProcessor subscribers: connects create or reconfigure one,
 * disconnects remove and dispose it, and subscription checks restart the ports whose subscriptions
 * no longer match. Derived classes fill in the protected virtual hooks and call
 * HandleMessageBusActive, which runs those hooks and then starts the devices. Shutdown stops the
 * processor, then the devices, then the outbound and inbound processors. Dispose also frees only
 * those collaborators the instance owns, as marked by authenticatorFactoryCreated and
 * settingsCreated.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Reflection;
using System.Threading;
using Solrovia.Classes;
using Solrovia.Core.Contracts.Status;
using Solrovia.Diagnostics;
using Solrovia.Diagnostics.Alarms;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.MessageBus.Interfaces;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Configuration;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.ExternalEventConsumer;
using Solrovia.Emcs.ProtocolService.Ports;
using Solrovia.Emcs.ProtocolService.Rules;
using Solrovia.Emcs.ProtocolService.SessionLayer.Authentication;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Messaging.Status;
using Solrovia.ResourceManagement;
using Solrovia.Serialization;
using Solrovia.Threading;
using Solrovia.Threading.Processor;
using Solrovia.Utilities;
using CommandTaskManager = Solrovia.Emcs.ProtocolService.Rules.CommandTaskManager;
using ConfigurationDictionary = Solrovia.Emcs.ConfigurationContracts.ConfigurationDictionary;
using Solrovia.Server.Configuration;
using Solrovia.Server.ActiveActive;

namespace Solrovia.Emcs.ProtocolService
{
    #region class ProtocolServiceDirectorBase
    /// <summary>
    /// Owns the protocol service pipeline and the per-application consumer subscriptions, and gives
    /// derived classes overridable configuration hooks and protected start and stop helpers for the
    /// message bus and the devices.
    /// </summary>
    public class ProtocolServiceDirectorBase : IDisposable
    {
        #region Construction

        /// <summary>
        /// Creates collaborators in dependency order: status store and rules first, then the
        /// command, acknowledge and inbound processors, then the device manager, which needs the
        /// inbound processor and authenticator factory, and last the outbound processor, which
        /// needs the device manager. wcfManagementClient may be null; the second constructor passes
        /// null.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Prioritiser" )]
        [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "peerPrioritiser" )]
		public ProtocolServiceDirectorBase(LogicalAddress protocolServiceAddress
            , IConfigurationManager configurationManager
            , IPortConfigurationList portConfigurationData
            , ISiteTimeZones timeZoneConfiguration
            , IAuthenticatorFactory authenticatorFactory
            , IDatabaseStorer databaseStorer
            , IDataTransferHandler dataTransferHandler
            , IEventService eventService
            , WcfLib.IWcfClient<IManagementService> wcfManagementClient
            )
        {
            ProtocolServiceAddress = protocolServiceAddress;
            ConfigurationManagerClient = configurationManager;
            this.eventService = eventService;
            WcfManagementClient = wcfManagementClient;

            // A node-level status store for this address, shared by the inbound processor and the
            // device manager and read by sendProtocolServiceStatusEvent to build status events.
            statusStore = new EventStatusStore(protocolServiceAddress, StatusStoreType.Node, 0);

            // The same controller instance, with these three rules, is given to both the inbound
            // processor and the device manager.
            var protocolServiceRuleController = new CommandTaskManager();
            protocolServiceRuleController.AddRule(new BaseStationTimeSetRule(protocolServiceAddress));
            protocolServiceRuleController.AddRule(new PortRestartRule(protocolServiceAddress));
            protocolServiceRuleController.AddRule(new XoffRule());

            // The command processor gets the database storer and a one-minute time span.
            commandProcessor = new InternalCommandProcessor(databaseStorer
                , new TimeSpan(0, 1, 0)
                );

            // The acknowledge processor wraps the command processor with a 20-second time span.
            var acknowledgeProcessor = new AcknowledgeProcessor( commandProcessor
                , new TimeSpan(0, 0, 20)
                );

            incomingMessageProcessor = new InboundProcessor(protocolServiceAddress
                , protocolServiceRuleController
                , this.eventService
                , acknowledgeProcessor
                , commandProcessor
                , statusStore
                );

            // The command processor is created before the inbound processor, which depends on it,
            // so its receiver can only be assigned here, once both exist.
            commandProcessor.MessageReceiver = incomingMessageProcessor;

            PortConfigurations = portConfigurationData;

            // The 'as' cast gives null when the supplied ISiteTimeZones is some other type, while
            // DeviceManager still receives the original object; Dispose calls this field only when
            // settingsCreated is true.
            TimeZoneConfiguration = timeZoneConfiguration as SiteTimeZoneMessageBus;


            // Note :
            // The ProtocolServiceDirector specific constructor used to pass in a configurationList and blacklist which I 
            // have moved to the AuthenticatorFactory... For backwards compatibility we have to check if AF is passed in
            // and recreate it if it is not
            if (authenticatorFactory != null)
            {
                // In this branch DeviceBlacklist, ControllerSecurityDatabase and
                // AuthenticationSection stay null and authenticatorFactoryCreated stays false, so
                // Dispose leaves the factory and its stores to the caller.
                this.authenticatorFactory = authenticatorFactory;
                DeviceConfigurationList = authenticatorFactory.DeviceConfigurationList;
            }
            else
            {
                // Seeds the unknown-device flag from the current configuration monitor singleton;
                // the OnUpdated handler below keeps it in step afterwards.
                DeviceConfigurationList = new DeviceConfigurationListMessageBus(Solrovia.Emcs.Configuration.ProtocolServiceConfigurationMonitor.Current.AllowUnknownDeviceConnection, ConfigurationManagerClient);

                Solrovia.Emcs.Configuration.ProtocolServiceConfigurationMonitor.Current.OnUpdated += protocolServiceConfigurationMonitorCurrent_OnUpdated;

                DeviceBlacklist = new ControllerBlacklistMessageBus(ConfigurationManagerClient);
                ControllerSecurityDatabase = new ControllerSecurityMessageBus(ConfigurationManagerClient);

                AuthenticationSection = Solrovia.Emcs.Configuration.AuthenticationSection.DefaultSettings;

                // The factory built here uses the inbound processor and the three message-bus
                // backed stores created above; the flag set next makes Dispose free all of them.
                this.authenticatorFactory = new AuthenticatorFactory(incomingMessageProcessor, ControllerSecurityDatabase, DeviceBlacklist, DeviceConfigurationList, AuthenticationSection);
                authenticatorFactoryCreated = true;
            }

            // Receives the shared rule controller and status store, the device configuration list
            // from whichever branch ran, and the factory that was either passed in or built above.
            DeviceManager = new DeviceManager(protocolServiceAddress
                , incomingMessageProcessor
                , protocolServiceRuleController
                , PortConfigurations
                , timeZoneConfiguration
                , DeviceConfigurationList
                , this.authenticatorFactory
                , dataTransferHandler
                , CriticalPerformanceCategory.Instance
                , new OpenSolroviaTemplateManager(ConfigurationManagerClient)
                , statusStore
                , WcfManagementClient
                );

            // Connect and disconnect keep permanentSubscribers in line with the connected
            // applications, OnStarted loads device configuration and sends throttled status, and
            // the subscription check restarts ports whose consumers fail it.
            DeviceManager.OnExternalApplicationConnect += deviceManager_OnExternalApplicationConnect;
            DeviceManager.OnExternalApplicationDisconnect += deviceManager_OnExternalApplicationDisconnect;
            DeviceManager.OnStarted += deviceManager_OnStarted;
            DeviceManager.OnSubscriptionCheckRequired += new EventHandler(deviceManager_OnSubscriptionCheckRequired);

            // Queue settings are read once from the configuration monitor singleton at
            // construction time.
            outgoingMessageProcessor = new OutboundProcessor(protocolServiceAddress
                , this.eventService
                , DeviceManager
                , incomingMessageProcessor
                , Solrovia.Emcs.Configuration.ProtocolServiceConfigurationMonitor.Current.QueueConfiguration
                );
            
            // Single processor named for this director; StartProcessing starts it and posts
            // initialize to it.
            Processor = new SyncContextProcessor("ProtocolServiceDirector");
        }

        /// <summary>
        /// The form the directors call: the bus is the event service or, where none is given, the
        /// message-bus proxy; the proxy also serves the configuration requests where it is a
        /// configuration manager. There is no management client in this form.
        /// </summary>
        public ProtocolServiceDirectorBase(LogicalAddress protocolServiceAddress
            , IEventService eventService
            , IPortConfigurationList portConfigurationData
            , ISiteTimeZones timeZoneConfiguration
            , IAuthenticatorFactory authenticatorFactory
            , IDatabaseStorer databaseStorer
            , IDataTransferHandler dataTransferHandler
            , IMessageBusProxy messageBusProxy
            , Solrovia.ComponentState.ComponentStateDefaultManager componentStateManager
            )
            : this(protocolServiceAddress, messageBusProxy as IConfigurationManager, portConfigurationData, timeZoneConfiguration
                , authenticatorFactory, databaseStorer, dataTransferHandler, eventService ?? messageBusProxy, null)
        {
        }

        #endregion


        #region Properties
        /// <summary>
        /// Set once by the constructor and used as the source address for status events and
        /// consumers.
        /// </summary>
        protected LogicalAddress ProtocolServiceAddress { get; private set; } 

        /// <summary>
        /// Null when the instance was built through the second constructor; Dispose checks for null
        /// before freeing it.
        /// </summary>
        protected WcfLib.IWcfClient<IManagementService> WcfManagementClient { get; private set; }
        #endregion

        #region Overridables

        #region public virtual StartProcessing
        /// <summary>
        /// Starts the sync-context processor and queues initialize, which only logs thread pool
        /// limits; devices and message processors are started separately, through
        /// HandleMessageBusActive and StartMessageBusClient.
        /// </summary>
        public virtual void StartProcessing()
        {
            Processor.StartProcessing();
            Processor.Post( initialize );
        }
        #endregion

        #region public virtual StopProcessing
        /// <summary>
        /// Stops the posted-work processor first, then the device manager, then the outbound and
        /// inbound message processors in that order.
        /// </summary>
        public virtual void StopProcessing()
        {
            Processor.StopProcessing();
            this.StopDevices();
            this.StopMessageBusClient();
        }
        #endregion

        #region CleanupSingletons
        /// <summary>
        /// Static and called at the end of Dispose; it destroys the timer manager, configuration
        /// monitor and heartbeat monitor instances rather than any state held by this object.
        /// </summary>
        public static void CleanupSingletons()
        {
            ProtocolTimerManager.DestroyInstance();
            ProtocolServiceConfigurationMonitor.DestroyInstance();
            HeartbeatTimeMonitor.DestroyInstance();
        }
        #endregion

        #region protected virtual CalculateMessageBusTimeout
        /// <summary>
        /// Empty in the base; HandleMessageBusActive calls it first on each (re)connection, and an
        /// override can adjust messageBusTimeout there.
        /// </summary>
        protected virtual void CalculateMessageBusTimeout()
        {
            
        }
        #endregion

        #region protected virtual LoadConfiguration
        /// <summary>
        /// Empty in the base; HandleMessageBusActive calls it after cancelling any pending stoppage
        /// and before the device manager is started.
        /// </summary>
        protected virtual void LoadConfiguration()
        {

        }
        #endregion

        #region protected virtual LoadConfigurationForDeviceManager
        /// <summary>
        /// Empty in the base; called at the start of every deviceManager_OnStarted, before the
        /// status event is considered.
        /// </summary>
        protected virtual void LoadConfigurationForDeviceManager()
        {
        }
        #endregion

        #endregion

        #region protected GenerateServiceEvent
        /// <summary>
        /// Does nothing while localMonitor is null. Otherwise builds a server event whose source
        /// and destination are both the given address, timestamped now in UTC, with the WCF server
        /// address and port joined as "address:port" (for example "host" and 8000 give "host:8000")
        /// and a description of the resource text followed by this service's node id.
        /// </summary>
        protected void GenerateServiceEvent(LogicalAddress protocolServiceLocalAddress, ServerEventType eventType, bool restore = false)
        {
            if (localMonitor != null)
            {
                var serverAddress = Solrovia.Server.Configuration.WcfSection.Current.Server.Address;
                var serverPort = Solrovia.Server.Configuration.WcfSection.Current.Server.Port;
                var description = ResourceManager.GetString("ProtocolService_Monitor_Description") + " " + ProtocolServiceAddress.NodeId.ToString(CultureInfo.InvariantCulture);

                EventMessage serviceEvent = new ServerEventMessage(protocolServiceLocalAddress
                    , protocolServiceLocalAddress
                    , DateTime.UtcNow
                    , ""
                    , ""
                    , default(CauseType)
                    , null
                    , eventType
                    , restore
                    , serverAddress + ":" + serverPort
                    , serverAddress
                    , serverPort
                    , description
                    , default(MessageFormat)
                    , null);

                // Feeds the event into the inbound processor's Receive, the same entry point
                // sendProtocolServiceStatusEvent uses, rather than sending it through the outbound
                // processor.
                incomingMessageProcessor.Receive(new IncomingMessage(serviceEvent), false);
            }
        }
        #endregion


        #region IProtocolServiceRuntime Properties...

        /// <summary>
        /// Raised at the end of each deviceManager_OnStarted, whether or not a status event was
        /// sent that time.
        /// </summary>
        public event EventHandler<EventArgs> OnDevicesStarted;

        /// <summary>
        /// Messages sent through this go to the outbound processor.
        /// </summary>
        internal IMessageSender MainMessageSender { get { return outgoingMessageProcessor; } }

        /// <summary>
        /// Looks up the consumer for an application under the read lock; TryGetValue leaves the
        /// result null when the address has no consumer, so callers must handle null.
        /// </summary>
        internal IMessageSender GetExternalApplicationSubscriber(LogicalAddress address)
        {
            ConsumerProcessor subscriber;

            try
            {
                permanentSubscribersLock.EnterReadLock();
                permanentSubscribers.TryGetValue(address, out subscriber);
            }
            finally
            {
                permanentSubscribersLock.ExitReadLock();
            }

            return subscriber;
        }

        #endregion

        #region protected Fields
        /// <summary>
        /// Both events are closed in Dispose; the disconnected-timeout event is also reset each
        /// time the bus becomes active.
        /// </summary>
        readonly AutoResetEvent messageBusConnectedEvent = new AutoResetEvent(false);
        readonly AutoResetEvent messageBusDisconnectedTimeoutEvent = new AutoResetEvent(false);

        /// <summary>
        /// HandleMessageBusActive and Dispose both dispose this timer and set it to null; doing so
        /// on (re)connection cancels a pending stoppage.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields")]
        protected System.Threading.Timer messageBusDisconnectedTimer; 

        /// <summary>
        /// One consumer per external application address. Every read or change goes through
        /// permanentSubscribersLock, and readers take the shared lock.
        /// </summary>
        readonly Dictionary<LogicalAddress, ConsumerProcessor> permanentSubscribers = new Dictionary<LogicalAddress, ConsumerProcessor>( );
        readonly ReaderWriterLockSlim permanentSubscribersLock = new ReaderWriterLockSlim( );
        /// <summary>
        /// Serializes ChangeSubscription calls made from loadConsumer, across all consumers.
        /// </summary>
        readonly object subscribeLock = new object( );

        /// <summary>
        /// True only when the constructor built the authenticator factory and its stores itself,
        /// which means Dispose must free them.
        /// </summary>
        readonly bool authenticatorFactoryCreated = false;

        #endregion

        #region internal Fields
        /// <summary>
        /// GenerateServiceEvent does nothing while this is null.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields" )]
        protected IProtocolServiceLocalMonitor localMonitor;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields" )]
        protected readonly IConfigurationManager ConfigurationManagerClient;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields" )]
        protected readonly IPortConfigurationList PortConfigurations;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields" )]
        protected readonly SiteTimeZoneMessageBus TimeZoneConfiguration;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields" )]
        protected readonly Solrovia.Emcs.Configuration.AuthenticationSection AuthenticationSection;

        readonly IAuthenticatorFactory authenticatorFactory;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields" )]
        protected readonly IDeviceConfigurationList DeviceConfigurationList;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields" )]
        protected readonly IDeviceBlacklist DeviceBlacklist;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields" )]
        protected readonly ISessionKeyDecrypter ControllerSecurityDatabase;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields" )]
        protected IEventService eventService;

        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields" )]
        protected readonly ISyncContextProcessor Processor;

        /// <summary>
        /// When true, Dispose also disposes PortConfigurations and TimeZoneConfiguration; left
        /// false, they are treated as belonging to the caller.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields" )]
        protected bool settingsCreated = false;

        /// <summary>
        /// In milliseconds: 20 * 1000 = 20000.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1051:DoNotDeclareVisibleInstanceFields" )]
        protected int messageBusTimeout = 20 * 1000; // 20 seconds

        internal readonly DeviceManager DeviceManager;
        #endregion

        #region event handlers
        #region deviceManager_OnExternalApplicationConnect
        /// <summary>
        /// Uses the default applyConfig of true, so a new consumer is started and an existing one
        /// re-subscribes with the current port settings.
        /// </summary>
        void deviceManager_OnExternalApplicationConnect(object sender, ExternalApplicationConnectEventArgs e)
        {
            loadConsumer(e.ApplicationAddress, e.PortId);
        }
        #endregion

        #region deviceManager_OnSubscriptionCheckRequired
        /// <summary>
        /// Under the read lock, rebuilds each consumer's expected configuration from the current
        /// port settings and asks the consumer to check its subscription; the port ids of failing
        /// consumers are collected once each and restarted only after the lock is released.
        /// </summary>
        void deviceManager_OnSubscriptionCheckRequired(object sender, EventArgs e)
        {
            try
            {
                var restart = new List<int>();

                this.permanentSubscribersLock.EnterReadLock();
                try
                {
                    foreach (var subscriberAndApplication in permanentSubscribers)
                    {
                        // The configuration is built the same way as in loadConsumer, so the check
                        // compares against the settings a consumer would get on a fresh connect.
                        var portId = subscriberAndApplication.Value.GetPortId();
                        var portInfo = PortConfigurations.GetPortConfiguration(portId);
                        var portConfig = new PortConfiguration(portInfo, portId, subscriberAndApplication.Key.SystemId);
                        var info = new ConsumerConfiguration(subscriberAndApplication.Key, 0, "", AllowedMessagesType.AllMessages, portConfig.SiteRanges, portConfig.Criticality, portConfig.SubsystemTag, portConfig.QueueSize, portConfig.UpperQueueThreshold, portConfig.LowerQueueThreshold, portConfig.CustomSubscriptionTemplate);

                        List<LogicalAddress> userList = null;
                        // A port without site ranges gives a null user list, as in loadConsumer.
                        if ((portConfig.SiteRanges != null) && (portConfig.SiteRanges.Count > 0))
                        {
                            userList = calculateOverlap(portConfig.SiteRanges);
                        }

                        if (!subscriberAndApplication.Value.CheckSubscription(info, userList))
                        {
                            // mark the port to be restarted...
                            if (!restart.Contains(portId))
                                restart.Add(portId);
                        }
                    }
                }
                finally
                {
                    this.permanentSubscribersLock.ExitReadLock();
                }

                foreach (var portId in restart)
                    this.DeviceManager.RestartPort(portId);
            }
            catch (Exception exc)
            {
                try
                {
                    CriticalPerformanceCategory.Instance.IncrementCriticalErrorCount("messageBus_OnOffline event exception : ", exc);
                }
                catch
                {
                }
            }
        }
        #endregion

        #region deviceManager_OnExternalApplicationDisconnect
        /// <summary>
        /// Removes the consumer under the write lock, then stops it, removes its subscription and
        /// disposes it outside the lock; an address with no consumer is a no-op.
        /// </summary>
        void deviceManager_OnExternalApplicationDisconnect(object sender, ExternalApplicationConnectEventArgs e)
        {
            var applicationAddress = e.ApplicationAddress;
            log.Debug(delegate { return string.Format("DeviceManager.OnExternalApplicationDisconnect : {0}", applicationAddress); });

            ConsumerProcessor subscriber = null;
            try
            {
                permanentSubscribersLock.EnterWriteLock();
                if (permanentSubscribers.ContainsKey(applicationAddress))
                {
                    subscriber = permanentSubscribers[applicationAddress];
                    permanentSubscribers.Remove(applicationAddress);
                }
            }
            finally
            {
                permanentSubscribersLock.ExitWriteLock();
            }

            if (subscriber != null)
            {
                subscriber.StopProcessing();
                subscriber.ForceRemoveSubscription();
                subscriber.Dispose();
            }
        }
        #endregion

        #region deviceManager_OnStarted
        /// <summary>
        /// Runs the configuration hook, then sends a status event only when more than
        /// StatusUpdateFrequency has passed since the last one. On the first start
        /// lastUtcStatusUpdate still holds DateTime's default, so the gap is very large and the
        /// event is sent.
        /// </summary>
        void deviceManager_OnStarted(object sender, EventArgs e)
        {
            LoadConfigurationForDeviceManager();

            var now = DateTime.UtcNow;
            var diff = now - this.lastUtcStatusUpdate;

            // With a five-minute frequency and the last event sent two minutes ago, the event is
            // skipped and the timestamp is left unchanged, so the next start measures from the
            // last event actually sent.
            if (diff > Solrovia.Emcs.Configuration.ProtocolServiceConfigurationMonitor.Current.StatusUpdateFrequency)
            {
                sendProtocolServiceStatusEvent();
                lastUtcStatusUpdate = now;
            }

            if (OnDevicesStarted != null)
                OnDevicesStarted(this, new EventArgs());
        }
        #endregion

        #region protocolServiceConfigurationMonitorCurrent_OnUpdated
        /// <summary>
        /// Copies the monitor's current unknown-device flag into the list, but only when the list
        /// is the message-bus type; any other list type is left unchanged.
        /// </summary>
        void protocolServiceConfigurationMonitorCurrent_OnUpdated(object sender, EventArgs e)
        {
            var devConfigList = DeviceConfigurationList as DeviceConfigurationListMessageBus;
            if (devConfigList != null)
                devConfigList.AllowUnknownDeviceConnection = Solrovia.Emcs.Configuration.ProtocolServiceConfigurationMonitor.Current.AllowUnknownDeviceConnection;
        }
        #endregion
        #endregion


        #region ------------------------------ private methods ------------------------------

        #region calculateOverlap
        [SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        [SuppressMessage( "Microsoft.Usage", "CA1801:ReviewUnusedParameters", MessageId = "list" )]
        List<LogicalAddress> calculateOverlap( List<Pair<long, long>> list )
        {
            var overlap = new List<LogicalAddress>();

            PortConfiguration config = null;

            foreach (var portId in PortConfigurations.PortIdList)
            {
                // Local ports are built with 0 as the third argument.
                config = new PortConfiguration(PortConfigurations.GetPortConfiguration(portId), portId, 0);
                if ((config.SiteRanges == null) || (config.SiteRanges.Count == 0))
                {
                    overlap.Add(config.PermanentAddress);
                }
                else
                {
                    var found = false;
                    foreach (var portRange in config.SiteRanges)
                    {
                        foreach (var requestedRange in list)
                        {
                            // Ranges are inclusive at both ends: port [100,200] and requested
                            // [200,300] overlap because 100 <= 300 and 200 is not below 200, while
                            // requested [201,300] does not, because 200 < 201.
                            if ((portRange.First <= requestedRange.Second) && (!(portRange.Second < requestedRange.First)))
                            {
                                overlap.Add(config.PermanentAddress);
                                found = true;
                                break;
                            }
                        }
                        if (found)
                        {
                            break;
                        }
                    }
                }
            }

            // Remote ports are walked per key with the same rule; each key is cast to int and
            // passed as the extra PortConfiguration argument.
            foreach (var pair in PortConfigurations.RemotePortIdList)
            {
                for (var i = 0; i < pair.Value.Count; i++)
                {
                    config = new PortConfiguration(PortConfigurations.GetRemotePortConfiguration(pair.Key, pair.Value[i])
                            , pair.Value[i]
                            , 0
                            , (int) pair.Key);
                    if ((config.SiteRanges == null) || (config.SiteRanges.Count == 0))
                    {
                        overlap.Add(config.PermanentAddress);
                    }
                    else
                    {
                        var found = false;
                        foreach (var portRange in config.SiteRanges)
                        {
                            foreach (var requestedRange in list)
                            {
                                if ((portRange.First <= requestedRange.Second) && (!(portRange.Second < requestedRange.First)))
                                {
                                    overlap.Add(config.PermanentAddress);
                                    found = true;
                                    break;
                                }
                            }
                            if (found)
                            {
                                break;
                            }
                        }
                    }
                }
            }

            return overlap;
        }
        #endregion

        #region loadConsumer
        /// <summary>
        /// Creates or refreshes the consumer for an application on a port. A port with no
        /// configuration is only logged, and no consumer is made. The lookup and insert share one
        /// write lock, so concurrent connects for the same address end with a single consumer.
        /// Starting or updating the consumer happens outside the lock.
        /// </summary>
        void loadConsumer(LogicalAddress applicationAddress, int portId, bool applyConfig = true)
        {
            var load = false;

            var portInfo = PortConfigurations.GetPortConfiguration(portId);
            log.Debug( () => "DeviceManager.OnExternalApplicationConnect : " + applicationAddress );

            if (portInfo == null)
            {
                log.Error("No configuration data detected for " + applicationAddress + " on port " + portId);
            }
            else
            {
                var portConfig = new PortConfiguration(portInfo, portId, applicationAddress.SystemId);
                // Has the same fields as the configuration built in
                // deviceManager_OnSubscriptionCheckRequired, so a later subscription check
                // compares like with like.
                var info = new ConsumerConfiguration(
                    applicationAddress,
                    0, "",
                    AllowedMessagesType.AllMessages,
                    portConfig.SiteRanges,
                    portConfig.Criticality,
                    portConfig.SubsystemTag,
                    portConfig.QueueSize,
                    portConfig.UpperQueueThreshold,
                    portConfig.LowerQueueThreshold,
                    portConfig.CustomSubscriptionTemplate);

                List<LogicalAddress> userList = null;
                if ((portConfig.SiteRanges != null) && (portConfig.SiteRanges.Count > 0))
                {
                    userList = calculateOverlap(portConfig.SiteRanges);
                }

                ConsumerProcessor subscriber;
                try
                {
                    permanentSubscribersLock.EnterWriteLock();
                    if (!permanentSubscribers.TryGetValue(applicationAddress, out subscriber))
                    {
                        // The node id is cast to int for the consumer.
                        subscriber = new ConsumerProcessor(
                            eventService, DeviceManager, info,
                            (int)ProtocolServiceAddress.NodeId, portId, userList)
                            ;
                        permanentSubscribers.Add(applicationAddress, subscriber);
                        load = true;
                    }
                }
                finally
                {
                    permanentSubscribersLock.ExitWriteLock();
                }

                if (load)
                {
                    // With applyConfig false, a new consumer is stored but not started.
                    if (applyConfig)
                    {
                        subscriber.StartProcessing();
                    }
                }
                else
                {
                    // An existing consumer always gets the new configuration; only the
                    // re-subscription depends on applyConfig.
                    subscriber.UpdateConfiguration(info, userList);

                    if (applyConfig)
                    {
                        lock (subscribeLock)
                        {
                            subscriber.ChangeSubscription();
                        }
                    }
                }
            }
        } 
        #endregion

        #region sendProtocolServiceStatusEvent
        /// <summary>
        /// Builds a server status event from the shared status store, keyed by this service's
        /// address string, and passes it to the inbound processor.
        /// </summary>
        void sendProtocolServiceStatusEvent()
        {
            ServerStatusEvent pse = this.statusStore.BuildStatusEvent<ServerStatusEvent, ServerEventType>(ProtocolServiceAddress.ToString());

            if (log.IsDebugEnabled)
            {
                log.Debug("Sending PS status : ");
                foreach (var item in pse.NodeStates)
                {
                    var address = item.Address;
                    var state = item.State;
                    // address and state are copied into locals on each pass, so the deferred
                    // lambda formats this item's values; state is printed in hex, for example 10
                    // becomes 0xA.
                    log.Debug(() => string.Format("{0} - 0x{1:X}", address, state));
                }
            }

            this.incomingMessageProcessor.Receive(new IncomingMessage(pse));
        }
        #endregion

        #region  startDevices()
        /// <summary>
        /// The IsRunning guard means a repeated bus activation does not start a device manager that
        /// is already running.
        /// </summary>
        void startDevices()
        {
            if (! this.DeviceManager.IsRunning)
            {
                log.Info("Starting Device Manager");
                this.DeviceManager.StartProcessing();
            }
        }
        #endregion

        #region initialize()
        /// <summary>
        /// Runs on Processor once StartProcessing posts it, and only logs the thread pool's minimum
        /// and maximum threads when info logging is on.
        /// </summary>
        void initialize()
        {
            if (log.IsInfoEnabled)
            {
                int workerThreads, ioThreads;

                ThreadPool.GetMinThreads(out workerThreads, out ioThreads);
                log.Info("ThreadPool MinThreads : worker = " + workerThreads + ", io = " + ioThreads);

                ThreadPool.GetMaxThreads(out workerThreads, out ioThreads);
                log.Info("ThreadPool MaxThreads : worker = " + workerThreads + ", io = " + ioThreads);
            }
        }
        #endregion

        #region StopMessageBusClient()
        /// <summary>
        /// Called from both StopProcessing and Dispose; it stops the outbound processor before the
        /// inbound one.
        /// </summary>
        protected void StopMessageBusClient()
        {
            log.Debug("Stopping message processors");

            // 1 - Outbound
            outgoingMessageProcessor.StopProcessing();

            // 2 - Inbound
            incomingMessageProcessor.StopProcessing();
        }
        #endregion

        #region protected void StopDevices()
        protected void StopDevices()
        {
            log.Info("Stopping Device Manager");
            this.DeviceManager.StopProcessing();
        }
        #endregion

        #region StartMessageBusClient()
        /// <summary>
        /// Starts inbound only when it is not already running, then always starts outbound. A
        /// MessageBusException is logged as a warning and swallowed, and if it comes from the
        /// inbound start, outbound is not started; other exceptions propagate.
        /// </summary>
        protected void StartMessageBusClient()
        {
            log.Debug("Starting message processors");

            try
            {
                // 1 - Inbound
                if (!incomingMessageProcessor.IsRunning)
                {
                    incomingMessageProcessor.StartProcessing();
                }

                // 2- Outbound
                outgoingMessageProcessor.StartProcessing();

            }
            catch (MessageBusException ex)
            {
                log.Warn("Protocol Service message bus exception : ", ex);
            }
        }
        #endregion

        #region HandleMessageBusActive()
        /// <summary>
        /// Order on each (re)connection: timeout hook, cancel any pending stoppage timer, reset the
        /// timeout event, load configuration, start devices. OutOfMemoryException is logged as
        /// fatal and ends the process through PerformSuicide; other exceptions propagate to the
        /// caller.
        /// </summary>
        protected void HandleMessageBusActive()
        {
            log.Debug("(Re)connected to message bus");
            try
            {
                CalculateMessageBusTimeout();

                // Cancel any pending stoppage
                if (Disposer.DisposeAndSetToNull(ref messageBusDisconnectedTimer))
                    log.Debug("Cancelled pending stoppage");
                messageBusDisconnectedTimeoutEvent.Reset();

                // Load configuration
                LoadConfiguration();

                // Start Devices
                startDevices();
            }
            catch (OutOfMemoryException ex)
            {
                log.Fatal("Restarting...", ex);
                ProcessorBase.PerformSuicide();
            }
        }
        #endregion

        #region local Fields


        /// <summary>
        /// One static logger shared by all instances, named after the declaring type.
        /// </summary>
        static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);
        #endregion

        #endregion

        #region ------------------------------ dispose ------------------------------
        #region Dispose
        /// <summary>
        /// Does all cleanup through Dispose(true) and suppresses the finalizer so it does not run
        /// afterwards.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        } 
        #endregion

        #region Dispose(bool disposing)
        [SuppressMessage( "Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "messageBusDisconnectedTimer" )]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // 1. Undo changes...
                    StopDevices();
                    StopMessageBusClient();


                    // 2. Unhook events
                    DeviceManager.OnExternalApplicationConnect -= deviceManager_OnExternalApplicationConnect;
                    DeviceManager.OnExternalApplicationDisconnect -= deviceManager_OnExternalApplicationDisconnect;
                    DeviceManager.OnStarted -= deviceManager_OnStarted;


                    // 3. Dispose connections
                    IList<ConsumerProcessor> copy;

                    try
                    {
                        permanentSubscribersLock.EnterWriteLock();
                        // Consumers are copied out and the dictionary cleared under the write
                        // lock; each copy is then stopped and disposed outside the lock.
                        copy = new List<ConsumerProcessor>(permanentSubscribers.Values);
                        permanentSubscribers.Clear();
                    }
                    finally
                    {
                        permanentSubscribersLock.ExitWriteLock();
                    }

                    permanentSubscribersLock.Dispose();
                    foreach (var cp in copy)
                    {
                        cp.StopProcessing();
                        cp.Dispose();
                    }


                    // 4. Kill any synchronization
                    messageBusConnectedEvent.Close();
                    messageBusDisconnectedTimeoutEvent.Close();
                    Disposer.DisposeAndSetToNull(ref messageBusDisconnectedTimer);


                    // 5. Get rid of our processing items
                    incomingMessageProcessor.Dispose();
                    outgoingMessageProcessor.Dispose();
                    DeviceManager.Dispose();
                    commandProcessor.Dispose();

                    // 6. Get rid of security
                    DeviceConfigurationList.Dispose();
                    // The blacklist, security store and factory are freed only when the
                    // constructor created them.
                    if (authenticatorFactoryCreated)
                    {
                        DeviceBlacklist.Dispose();
                        ControllerSecurityDatabase.Dispose();
                        authenticatorFactory.Dispose();
                    }


                    // 7. Free the configuration from the various managers...
                    if (settingsCreated)
                    {
                        PortConfigurations.Dispose();
                        TimeZoneConfiguration.Dispose();
                    }

                    // 8. Free the client
                    if (WcfManagementClient != null)
                        WcfManagementClient.Dispose();

                    // 9. Free the threads
                    if (this.Processor != null)
                        this.Processor.Dispose();

                    // Runs last, after every instance member has been released.
                    CleanupSingletons();
                }
                catch (Exception exc)
                {
                    try
                    {
                        CriticalPerformanceCategory.Instance.IncrementCriticalErrorCount("ProtocolServiceDirector Dispose exception : ", exc);
                    }
                    catch
                    {
                    }
                }
            }
        }
        #endregion

        #region ~ProtocolServiceDirectorBase
        /// <summary>
        /// Dispose(false) does no work, since all cleanup sits under the disposing branch; the
        /// instance is then passed to DebuggingAsserter.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly" )]
        ~ProtocolServiceDirectorBase()
        {
            Dispose(false);
			Solrovia.Diagnostics.DebuggingAsserter<ProtocolServiceDirectorBase>.DisplayAlertIfDebuggee(this);
        }
        #endregion
        #endregion

        /// <summary>
        /// The command and inbound processors refer to each other: the inbound one receives the
        /// command processor, and the command processor's MessageReceiver is the inbound one.
        /// </summary>
        readonly InternalCommandProcessor commandProcessor;
        readonly InboundProcessor incomingMessageProcessor;
        readonly OutboundProcessor outgoingMessageProcessor;
        readonly EventStatusStore statusStore;

        /// <summary>
        /// Holds DateTime's default until the first status event is sent, and afterwards the UTC
        /// time of the last one sent.
        /// </summary>
        DateTime lastUtcStatusUpdate;
    } 
    #endregion
}
