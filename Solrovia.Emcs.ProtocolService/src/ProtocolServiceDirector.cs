/*
 * Runs the protocol service under active-active message buses. It posts the message bus client
 * start to the processor, and it connects once the peer prioritiser reports a top-priority bus.
 * When no bus is active any more, it arms a timer that stops the devices after the message bus
 * timeout. Configuration sections are fetched as binary-serialized bytes and applied only once,
 * after the cluster ID is checked against the database, and a WCF failure during loading hands
 * over to PerformSuicide. Topography update messages rerun the cluster ID check, and port and
 * connection details for the local monitor are read straight from the device manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using Solrovia.ComponentState;
using Solrovia.Diagnostics;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.ProtocolService.Configuration;
using Solrovia.Emcs.ProtocolService.MessageBus;
using Solrovia.Emcs.MessageBus.ActiveActive;
using Solrovia.Emcs.MessageBus.Wcf;
using Solrovia.LogManagement;
using Solrovia.Messaging;
using Solrovia.Server;
using Solrovia.Server.ActiveActive;
using Solrovia.Server.Configuration;
using Solrovia.Server.DatabaseSchema;
using Solrovia.Threading;
using Solrovia.WcfLib;
using Solrovia.Serialization;
using Solrovia.Server.DataAccess;
using Solrovia.Utilities;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService
{
    /// <summary>
    /// Implements ISubscriber so bus messages reach Update, and IProtocolServiceLocalMonitorServer
    /// so the local monitor can read the port state.
    /// </summary>
    public class ProtocolServiceDirector : ProtocolServiceDirectorBase, IProtocolServiceLocalMonitorServer, ISubscriber
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly Prioritiser peerPrioritiser;
        private readonly LogManagerContainer logManagerContainer;
        private readonly ComponentStateDefaultManager componentStateManager;

        /// <summary>
        /// Set only after every section has loaded without a WCF error; once it is true, later
        /// LoadConfiguration calls, including those triggered by configuration change events,
        /// return at once.
        /// </summary>
        private bool configurationLoaded;

        /// <summary>
        /// Static, so the result of the last cluster ID check is shared by every director in the
        /// process: it is set false on a mismatch or a failed lookup, set true on a match, and left
        /// unchanged while no bus is top priority.
        /// </summary>
        private static bool clusterIdValidated;

        public CriticalLevel CriticalityLevel { get; set; }

        public string SubscriberUId
        {
            get
            {
                return ProtocolServiceAddress + " - Director";
            }
        }

        public string SubscriberAddress
        {
            get
            {
                return string.Empty;
            }
        }

        public int QueueSize { get; set; }
        public int UpperQueueThreshold { get; set; }
        public int LowerQueueThreshold { get; set; }
        public string SubsystemTag { get; set; }
        public LogicalAddress ConsumerAddress
        {
            get
            {
                return new LogicalAddress(ProtocolServiceAddress);
            }
        }

        /// <summary>
        /// Only topography-changed messages whose event type is Updated rerun the cluster ID check;
        /// every other message and event type is still answered with Handled.
        /// </summary>
        public UpdateResult Update(long messageUId, Solrovia.Messaging.IMessage message, string[] subscriptionAttributeNames)
        {
            SolroviaTopographyChangedSystemMessage topographyChangedMessage = message as SolroviaTopographyChangedSystemMessage;
            if (topographyChangedMessage != null)
            {
                if (topographyChangedMessage.EventType == RecordChangeEventType.Updated)
                {
                    validateClusterId();
                }
            }

            return UpdateResult.Handled;
        }

        public ProtocolServiceDirector(LogicalAddress protocolServiceAddress,
            IEventService eventService,
            IPortConfigurationList portConfiguration,
            ISiteTimeZones timeZoneConfiguration,
            Emcs.ProtocolService.Contracts.Authentication.IAuthenticatorFactory authenticatorFactory,
            IDatabaseStorer databaseStorer,
            Emcs.ProtocolService.CommonProtocol.IDataTransferHandler dataTransferHandler,
            Prioritiser peerPrioritiser,
            ILogManagementServer messageBusLogService,
            IMessageBusProxy messageBusProxy,
            ComponentStateDefaultManager componentStateManager)
            : base(protocolServiceAddress, eventService, portConfiguration, timeZoneConfiguration, authenticatorFactory, databaseStorer, dataTransferHandler, messageBusProxy, componentStateManager)
        {
            this.peerPrioritiser = peerPrioritiser;
            // The container is given this director's ConsumerAddress, which wraps the same
            // protocol service address.
            this.logManagerContainer = new LogManagerContainer(protocolServiceAddress, ConsumerAddress, eventService, messageBusLogService);
            this.componentStateManager = componentStateManager;

            GenerateServiceEvent(protocolServiceAddress, ServerEventType.ServiceInitialized);
        }

        /// <summary>
        /// The base start runs first, then the message bus client start is queued ahead of any
        /// HandleMessageBusActive post; the change handler is attached only after both posts.
        /// </summary>
        public override void StartProcessing()
        {
            base.StartProcessing();
            Processor.Post(StartMessageBusClient);

            // An empty top-priority component means no bus is active yet, so connecting waits
            // until the ActiveActiveComponentChanged handler sees a new bus.
            if (!peerPrioritiser.TopPriorityComponent.IsEmpty)
            {
                Processor.Post(HandleMessageBusActive);
            }

            // Add subscription for any active-active status changes.
            peerPrioritiser.ActiveActiveComponentChanged += prioritiser_ActiveComponentChanged;
        }

        public override void StopProcessing()
        {
            // The handler is detached before the base stops so that bus changes cannot post new
            // work during shutdown.
            peerPrioritiser.ActiveActiveComponentChanged -= prioritiser_ActiveComponentChanged;
            base.StopProcessing();
        }

        protected override void CalculateMessageBusTimeout()
        {
            // Takes the largest InstanceTimeout among the active bus instances, so timeouts of
            // 5000 and 8000 give 8000; if the lookup returns null after a WCF error,
            // messageBusTimeout keeps its previous value.
            IEnumerable<ServerInstance> busInstances = getActiveServerInstances(NodeType.MessageBusServer);
            if (busInstances != null)
            {
                messageBusTimeout = busInstances.Max(mb => mb.InstanceTimeout);
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Base resources are released first, then the local monitor is unhooked before it is
            // disposed, so its configuration event can no longer reach LoadConfiguration.
            base.Dispose(disposing);

            if (localMonitor != null)
            {
                localMonitor.ConfigurationChanged -= localMonitor_ConfigurationChanged;
                localMonitor.Dispose();
                localMonitor = null;
            }

            if (peerPrioritiser != null)
            {
                if (eventService != null)
                {
                    eventService.Dispose();
                }
            }
            if (logManagerContainer != null)
            {
                logManagerContainer.Dispose();
            }
            if (componentStateManager != null)
            {
                componentStateManager.Dispose();
            }
        }

        private void localMonitor_ConfigurationChanged(object sender, EventArgs e)
        {
            // After the first successful load this returns at once, because configurationLoaded
            // stays true.
            LoadConfiguration();
        }

        /// <summary>
        /// Handles the ActiveComponentChanged event, executed when the active status of a
        /// message bus changes.
        /// </summary>
        private void prioritiser_ActiveComponentChanged(object sender, ActiveActiveComponentStateChangedEventArgs e)
        {
            // DEALING WITH CHANGES

            if (!e.NewActiveComponentState.IsEmpty && !e.NewActiveComponentState.IdentityEquals(e.OldActiveComponentState))
            {
                // A new message bus is active, so start connections.
                Processor.Post(HandleMessageBusActive);
            }

            // DEALING WITH STOP

            else if (e.NewActiveComponentState.IsEmpty)
            {
                // We are shutting down, so start the timer.
                Processor.Post(delegate
                {
                    log.Info("No active message buses - launching shutdown timer");
                    // The timer fires once after messageBusTimeout milliseconds (its period is
                    // Infinite) and posts StopDevices to the processor instead of stopping the
                    // devices on the timer thread.
                    messageBusDisconnectedTimer = new Timer(state => Processor.Post(delegate
                    {
                        StopDevices();
                    }
                    ), null, messageBusTimeout, Timeout.Infinite);
                });
            }
        }

        /// <summary>
        /// Gives null instead of throwing when the management server call fails with a WCF error,
        /// so callers must check for null.
        /// </summary>
        private IEnumerable<ServerInstance> getActiveServerInstances(NodeType serviceType)
        {
            ServerInstance[] retVal = null;

            try
            {
                retVal = WcfManagementClient.ServerProxy.GetActiveServerInstances(serviceType);
            }
            catch (WcfException)
            {
                //  NOP
            }

            return retVal;
        }

        /// <summary>
        /// Checks the cluster ID, applies each of the ProtocolServer, HeartbeatTimes and
        /// Authentication sections that comes back, then resets the message-bus-backed
        /// configuration lists in order.
        /// </summary>
        protected override void LoadConfiguration()
        {
            if (configurationLoaded == true)
            {
                return;
            }

            //  first of all and independent of any configuration leaded, is this protocols cluster id correct?
            validateClusterId();

            try
            {
                ProtocolServerSection protocolPortSection = getConfiguration<ProtocolServerSection>("ProtocolServer");
                if (protocolPortSection != null)
                {
                    ProtocolServiceConfigurationMonitor.Current.ApplyConfiguration(protocolPortSection);
                }

                HeartbeatTimesSection heartbeatTimesSection = getConfiguration<HeartbeatTimesSection>("HeartbeatTimes");
                if (heartbeatTimesSection != null)
                {
                    HeartbeatTimeMonitor.Current.ApplyConfiguration(heartbeatTimesSection);
                }

                AuthenticationSection authSection = getConfiguration<AuthenticationSection>("Authentication");
                if (authSection != null)
                {
                    // The returned section's values go through AuthenticationSection.Copy, a
                    // static call, rather than being kept on this instance.
                    AuthenticationSection.Copy(authSection);
                }

                // Each list is reset only when it is the message-bus-backed type; for any other
                // implementation the as cast yields null and that reset is skipped.
                ConfigurationMessageBus msg = this.DeviceBlacklist as ConfigurationMessageBus;

                if (msg != null)
                {
                    msg.ResetConfiguration();
                }

                msg = this.PortConfigurations as ConfigurationMessageBus;

                if (msg != null)
                {
                    msg.ResetConfiguration();
                }

                // No cast is needed because TimeZoneConfiguration's type can already be assigned
                // to ConfigurationMessageBus.
                msg = this.TimeZoneConfiguration;

                if (msg != null)
                {
                    msg.ResetConfiguration();
                }

                msg = this.DeviceConfigurationList as DeviceConfigurationListMessageBus;

                if (msg != null)
                {
                    msg.ResetConfiguration();
                }

                msg = this.ControllerSecurityDatabase as ConfigurationMessageBus;

                if (msg != null)
                {
                    msg.ResetConfiguration();
                }

                configurationLoaded = true;
            }
            catch (Solrovia.WcfLib.WcfException ex)
            {
                log.Error("Error loading configuration", ex);
                // configurationLoaded stays false on this path, so the next call would try the
                // whole load again.
                ProcessorBase.PerformSuicide();
            }
        }

        protected override void LoadConfigurationForDeviceManager()
        {
            // The device manager reloads only the port devices, the site blacklist and the port
            // configurations, passed together as combined flags.
            DeviceManager.LoadConfiguration(
                  EmcsConfigurationChangeTypes.PortDevices
                | EmcsConfigurationChangeTypes.BlacklistSite
                | EmcsConfigurationChangeTypes.PortConfigurations);
        }

        /// <summary>
        /// Sends the section type itself, serialized with BinaryFormatter, as a template, and
        /// deserializes the returned bytes back into T.
        /// </summary>
        private T getConfiguration<T>(string sectionName)
            where T : ServerConfigurationSection
        {
            T retVal = null;

            byte[] configurationSectionTemplate = SerializationUtil.SerializeToByteArrayUsingBinaryFormatter(typeof(T));

            byte[] data =
                ConfigurationManagerClient.GetConfigurationSection(sectionName, configurationSectionTemplate);

            // A null or empty reply returns null, and each caller in LoadConfiguration then skips
            // applying that section.
            if ((data != null) && (data.Length > 0))
            {
                retVal = SerializationUtil.DeserializeFromByteArrayUsingBinaryFormatter<T>(data);
            }

            return retVal;
        }

        /// <summary>
        /// Compares the system ID that the database holds for this node with the local
        /// ComponentIdentification system ID; any exception during the lookup marks the cluster ID
        /// as not validated.
        /// </summary>
        private void validateClusterId()
        {
            try
            {
                // We want to make sure the protocol service's cluster ID in the DB is the same as
                // it is in its imports folder, this is because we have to start them as two separate
                // tasks on start-up, to make sure the protocol service actually starts.
                if (!peerPrioritiser.TopPriorityComponent.IsEmpty)
                {
                    ushort clusterIdInDb = ConfigurationManagerClient.GetSystemIdOfProtocolService((int)ProtocolServiceAddress.NodeId);

                    if (clusterIdInDb != ComponentIdentification.Current.SystemId)
                    {
                        clusterIdValidated = false;

                        // A database value equal to byte.MaxValue (255) is reported as not found;
                        // any other mismatch logs both values, for example "3 in DB but 4 in
                        // config file".
                        string reason = clusterIdInDb == byte.MaxValue
                            ? "Our cluster ID is not found in DB"
                            : string.Format("Our cluster id is {0} in DB but {1} in config file", clusterIdInDb, ComponentIdentification.Current.SystemId);

                        log.Error(reason);
                    }
                    else
                    {
                        clusterIdValidated = true;
                    }
                }
            }
            catch (Exception ex)
            {
                log.Error("Failed to retrieve cluster id from DB", ex);
                clusterIdValidated = false;
            }
        }

        /// <summary>
        /// Read live from the device manager on every access, so each monitor status build sees the
        /// current ports.
        /// </summary>
        public IEnumerable<KeyValuePair<int, Ports.IPort>> Ports
        {
            get
            {
                return base.DeviceManager.Ports;
            }
        }
        public IEnumerable<int> PortsOffline
        {
            get
            {
                return base.DeviceManager.PortIdsOffline;
            }
        }
        public Solrovia.ComponentState.ConnectionsInfo ConnectionsInfo
        {
            get
            {
                return base.DeviceManager.ConnectionsInfo;
            }
        }
    }
}
