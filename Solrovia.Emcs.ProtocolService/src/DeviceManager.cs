/*
 * Routes outgoing bus messages to device connections and manages the lifetime of those connections
 * across the ports of one protocol service. Send is the entry point for outgoing traffic:
 * configuration events and receiver status requests are handled locally, responses go to an
 * existing connection, and commands reuse or create a connection through getDevice and
 * CreateNewConnection. Incoming TCP connections and unrouted UDP messages from the ports create
 * connections through CreateConnectionFromPortConnection, which also applies the blacklist and
 * unknown-device rules. Internal commands (port restart, configuration load, flow control) are
 * queued on the task manager and run on the processing thread once portEvent is set. The same loop
 * also sweeps transientDeviceList to reconnect stalled permanent connections and destroy finished
 * ones.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using Solrovia.Messaging;
using Solrovia.Messaging.Contracts;
using Solrovia.Messaging.Enums;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.Ports;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.ProtocolService.Protocol.Translation;
using Solrovia.Threading;
using System.Threading;
using Solrovia.ComponentState;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Server.Configuration;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.Rules;
using Solrovia.Status;
using Solrovia.Status.Interfaces;
using Solrovia.Core.Contracts.Status;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.MessageBus.Interfaces;

namespace Solrovia.Emcs.ProtocolService
{
	internal partial class DeviceManager : ProcessorBase, IMessageSender
	{
		#region Private Members

		private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType, null);

		/// <summary>
		/// Live set of every DeviceConnection this manager created. Loops that may destroy
		/// connections iterate a CreateClone snapshot, because DestroyConnection removes entries
		/// from this list.
		/// </summary>
		private readonly DeviceList transientDeviceList;
		/// <summary>
		/// Keyed by base logical address; read by ConnectionsInfo and cleared per entry when a
		/// topology message reports the external object deleted.
		/// </summary>
		private readonly IDictionary<BaseLogicalAddress, CompoundId> allConnections = new Dictionary<BaseLogicalAddress, CompoundId>();
		private readonly IMessageReceiver incomingMessageHandler;
		private readonly CommandTaskManager taskManager;
		private readonly IDeviceBlacklist blacklist;
		private readonly IDeviceConfigurationList deviceConfigurationList;
		private readonly PortManager connectionManager;
		private readonly IEventStatusStore statusStore;
		private readonly WcfLib.IWcfClient<IManagementService> wcfManagementClient;
		private readonly LogicalAddress protocolServiceAddress;
		private readonly IDictionary<int, IPort> ports = new Dictionary<int, IPort>();
		/// <summary>
		/// Only wait handle given to the processing loop; it is set whenever the task manager
		/// reports a queued internal command, which wakes Process to drain the queue.
		/// </summary>
		private AutoResetEvent portEvent = new AutoResetEvent(false);
		/// <summary>
		/// Single-slot semaphore: at most one configuration load runs on the thread pool at a time,
		/// and the slot is released in that work item's finally block.
		/// </summary>
		private Semaphore isLoadingSemaphore = new Semaphore(1, 1);
		/// <summary>
		/// Last flow-control state asked for by the message bus through an Xoff command; combined
		/// with the critical-queue state in updateFlowControlStatus.
		/// </summary>
		private FlowControlState messageBusRequestedState = FlowControlState.Normal;

		#endregion


		#region Public Constructors

		/// <summary>
		/// Wires the manager to its collaborators: queued internal commands wake the processing
		/// loop, port configuration changes restart ports or raise subscription checks, and
		/// critical-queue changes update flow control. The port manager is built here from the same
		/// configuration, and the blacklist and device configuration list come from the
		/// authenticator factory so connection checks use the same data as authentication.
		/// </summary>
		public DeviceManager(LogicalAddress protocolServiceAddress,
			IMessageReceiver messageHandler,
			CommandTaskManager taskManager,
			IPortConfigurationList portConfiguration,
			ISiteTimeZones timeZoneConfiguration,
			IDeviceConfigurationList configurationList,
			Contracts.Authentication.IAuthenticatorFactory authenticatorFactory,
			IDataTransferHandler dataTransferHandler,
            ICriticalPerfCategory criticalPerfCategory,
			IOpenSolroviaTemplateManager templateManager,
			IEventStatusStore statusStore,
			WcfLib.IWcfClient<IManagementService> wcfManagementClient)
		{
			this.protocolServiceAddress = protocolServiceAddress;
			this.statusStore = statusStore;
			this.wcfManagementClient = wcfManagementClient;
			this.taskManager = taskManager;
			this.taskManager.OnInternalMessageQueued += taskManager_OnInternalMessageQueued;
			transientDeviceList = new DeviceList();

			// Sets the static address shared by every instance; buildNodeList, restartPort and the
			// reconnect sweep in Process all read it.
			ProtocolServiceLocalAddress = protocolServiceAddress;
			portConfiguration.OnPortDataUpdated += portConfiguration_OnPortDataUpdated;
			portConfiguration.OnSubscriptionCheckRequired += PortConfigurationOnOnSubscriptionCheckRequired;
			connectionManager = new PortManager(protocolServiceAddress, portConfiguration, timeZoneConfiguration, configurationList, authenticatorFactory, dataTransferHandler, messageHandler, criticalPerfCategory, templateManager);

			incomingMessageHandler = messageHandler;
			incomingMessageHandler.CriticalQueueStatus += incomingMessageHandler_CriticalQueueStatus;
			blacklist = authenticatorFactory.DeviceBlacklist;
			deviceConfigurationList = authenticatorFactory.DeviceConfigurationList;
		}




		#endregion




		#region Public Properties

		/// <summary>
		/// Raised from CreateConnectionFromPortConnection when a mirror device, data publisher or
		/// data aggregator connects; subscriber exceptions are counted as critical errors and do
		/// not stop connection setup.
		/// </summary>
		public event EventHandler<ExternalApplicationConnectEventArgs> OnExternalApplicationConnect;

		/// <summary>
		/// Raised when an external application's port is shut down with an invalid configuration;
		/// subscriber exceptions are counted as critical errors.
		/// </summary>
		public event EventHandler<ExternalApplicationConnectEventArgs> OnExternalApplicationDisconnect;

		public event EventHandler OnSubscriptionCheckRequired;

		/// <summary>
		/// Read from the port manager; updateFlowControlStatus is the only code here that writes
		/// it.
		/// </summary>
		public FlowControlState FlowControlStatus
		{
			get { return connectionManager.FlowControlStatus; }
		}

		/// <summary>
		/// Builds one entry per address in allConnections. The connected flag is true only when a
		/// send connection exists for that address and its status is Connected, so an address with
		/// no live connection reports false.
		/// </summary>
		public ConnectionsInfo ConnectionsInfo
		{
			get
			{
				IList<ConnectionInfo> connections = new List<ConnectionInfo>();
				foreach (KeyValuePair<BaseLogicalAddress, CompoundId> kvp in allConnections)
				{
					DeviceConnection pdc = transientDeviceList.GetSendConnection(new LogicalAddress(kvp.Key));
					if (pdc != null)
						connections.Add(new ConnectionInfo(kvp.Key, kvp.Value, pdc.ConnectionStatus == ConnectionState.Connected));
					else
						connections.Add(new ConnectionInfo(kvp.Key, kvp.Value, false));
				}

				return new ConnectionsInfo(connections.ToArray());
			}
		}

		/// <summary>
		/// Enumerates the ports dictionary that Initialize fills, one entry per configured port
		/// number.
		/// </summary>
		public IEnumerable<KeyValuePair<int, IPort>> Ports
		{
			get { return ports.AsEnumerable(); }
		}
		
		#endregion

		#region Private Properties



		/// <summary>
		/// Port numbers the port manager currently reports as offline.
		/// </summary>
		public ICollection<int> PortIdsOffline
		{
			//return port numbers 
			get { return connectionManager.PortIdsOffline; }
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Looks up a connection by logical address in the live list; returns whatever the list
		/// holds for that address, which may be a connection that is not yet connected.
		/// </summary>
		public DeviceConnection GetExistingDeviceConnection(LogicalAddress targetAddress)
		{
			if (targetAddress == null)
				throw new ArgumentNullException("targetAddress");
			return transientDeviceList.GetSendConnection(targetAddress);
		}


		/// <summary>
		/// Looks up by the numeric id assigned in generateNextConnectionId; Send uses this for
		/// responses that carry a positive DeviceConnectionId.
		/// </summary>
		public DeviceConnection GetExistingDeviceConnection(long connectionId)
		{
			return transientDeviceList.GetSendConnection(connectionId);
		}

		/// <summary>
		/// Does not load anything on the calling thread; it queues a command that the processing
		/// loop later hands to invokeLoadConfiguration.
		/// </summary>
		public void LoadConfiguration(EmcsConfigurationChangeTypes change)
		{
			taskManager.QueueInternalCommand(new ProtocolServiceLoadConfigurationCommand(change));
		}

		/// <summary>
		/// Public wrapper; the restart itself travels as a port event message through the incoming
		/// message handler.
		/// </summary>
		public void RestartPort(int portNumber)
		{
			restartPort(portNumber);
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Static, so every DeviceManager in the process shares one local address; the constructor
		/// overwrites it each time an instance is created.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode", Justification = "Used by unit tests.")]
		internal static LogicalAddress ProtocolServiceLocalAddress { get { return protocolServiceLocalAddress; } set { protocolServiceLocalAddress = value; } }




		private static LogicalAddress protocolServiceLocalAddress;



		/// <summary>
		/// Returns an existing connection for the target unless one of two cases applies, in which
		/// case a new connection is created from the route. Case one: the connection is not
		/// connected, not permanent, and sits on a different port group from the route. Case two:
		/// it is still connecting and its idle time is under its connect timeout. Example: existing
		/// connection Connected on port group 2, route on group 3, so neither case holds and it is
		/// reused; Disconnected, non-permanent, group 2 with route group 3 is replaced.
		/// </summary>
		private DeviceConnection getDevice(LogicalAddress targetAddress, RoutingAddress routingInformation)
		{
			if (targetAddress == null)
				throw new ArgumentNullException("targetAddress");

			DeviceConnection currentConnection = GetExistingDeviceConnection(targetAddress);

            log.Debug(() => string.Format("Device manager is looking for a suitable connection for : {0}. Message bus suggested the route : {1}", targetAddress, routingInformation));
			if (currentConnection != null)
			{
				if (!((currentConnection.ConnectionStatus != ConnectionState.Connected &&
						!currentConnection.Permanent &&
						!(currentConnection.PortGroupId == routingInformation.PortGroupId))
					||
					(currentConnection.ConnectionStatus == ConnectionState.Connecting && currentConnection.IdleTime < currentConnection.ConnectTimeout)))
				{
					log.Debug(() => string.Format("Found existing device connection : {0} with PortGroupId = {1}, ConnectionStatus = {2}", targetAddress, currentConnection.PortGroupId, currentConnection.ConnectionStatus));
					return currentConnection;
				}
			}

			// Also reached when no connection exists for the address at all.
			return CreateNewConnection(targetAddress, routingInformation);
		}

		/// <summary>
		/// Asks the port manager for a port connection on the route's port group and physical
		/// address, then wraps it in a DeviceConnection with connection events enabled. Returns
		/// null when the port manager cannot create the port connection, which Send reports as a
		/// permanent failure.
		/// </summary>
		public DeviceConnection CreateNewConnection(LogicalAddress targetAddress, RoutingAddress routingInformation)
		{
			if (routingInformation == null)
				throw new ArgumentNullException("routingInformation");
			log.Debug(() => string.Format("Creating device connection : {0}, route : {1}", targetAddress, routingInformation));
			LogUnisonCreatingConnectionMessage(targetAddress, routingInformation);
			PortConnection connection = connectionManager.CreateConnection(routingInformation.PortGroupId, routingInformation.Address, targetAddress);
			if (connection == null)
				return null;
			DeviceConnection newConnection = CreateConnectionFromPortConnection(connection, targetAddress, true);
			return newConnection;
		}

		/// <summary>
		/// Writes the fine-grained trace entry for a new connection; any exception while formatting
		/// or logging is downgraded to a warning so logging cannot stop connection creation.
		/// </summary>
		private static void LogUnisonCreatingConnectionMessage(LogicalAddress targetAddress, RoutingAddress routingInformation)
		{
			try
			{
				log.Fine(targetAddress.NodeId, -1, MessageDirection.In, () => String.Format("messageType=Custom; customSubType=CreatingConnection; Creating device connection, targetIP: {0}, site number: {1}", routingInformation.Address, targetAddress.NodeId));
			}
			catch (Exception ex)
			{
				log.Warn(string.Format("Exception during logging: {0}", ex));
			}
		}

		/// <summary>
		/// Shared by all instances; Interlocked.Increment makes ids unique across threads. The
		/// value is incremented before use, so the first id handed out is 2, not 1.
		/// </summary>
		private static long nextConnectionId = 1;
		private static long generateNextConnectionId()
		{
			long result = Interlocked.Increment(ref nextConnectionId);
			return result;
		}

		/// <summary>
		/// Records an exception from an event handler in the critical-error counter. If recording
		/// itself throws, both errors are logged instead, so callers inside catch blocks never see
		/// a second exception.
		/// </summary>
		private static void processCriticalException(string errorString, Exception ex)
		{
			try
			{
				CriticalPerformanceCategory.Instance.IncrementCriticalErrorCount(errorString, ex);
			}
			catch (Exception exception)
			{
				log.Error("Error logging critical exception : " + exception + ", exception : " + errorString + " - " + ex);
			}
		}


		/// <summary>
		/// Chooses the connection class by address: event receivers get the receiver type (which
		/// also receives the blacklist and configuration list), external applications the
		/// application type, and everything else the controller type. Every new connection is added
		/// to the live list and subscribed for disconnect notification, blacklisted ones included.
		/// </summary>
		internal DeviceConnection CreateConnectionFromPortConnection(PortConnection connection, LogicalAddress destinationAddress, bool generateConnectionEvent)
		{
			DeviceConnection newConnection;
			bool blacklisted = false;
			long id = generateNextConnectionId();

			if (destinationAddress.IsEventReceiverDevice)
			{
				newConnection = new ReceiverDeviceConnection(connection, destinationAddress, incomingMessageHandler,
				                                             ProtocolServiceConfigurationMonitor.Current.DisconnectTime,
				                                             ProtocolServiceConfigurationMonitor.Current.LogBroadcastResponses, id, blacklist, deviceConfigurationList);
			}
			else if (destinationAddress.IsExternalApplication)
			{
				newConnection = new ApplicationDeviceConnection(connection, destinationAddress, incomingMessageHandler,
				                                                ProtocolServiceConfigurationMonitor.Current.DisconnectTime,
				                                                ProtocolServiceConfigurationMonitor.Current.LogBroadcastResponses, id);
			}
			else
			{
				newConnection = new ControllerDeviceConnection(connection, destinationAddress, incomingMessageHandler,
				                                               ProtocolServiceConfigurationMonitor.Current.DisconnectTime,
				                                               ProtocolServiceConfigurationMonitor.Current.LogBroadcastResponses, id);

				// check blacklist on newly created controller connection
				if (blacklist.IsDeviceBlacklisted(newConnection.LogicalDeviceAddress, "", ""))
				{
					newConnection.DiscardAllData = true;
					log.Debug(() => string.Format("Controller blacklisted : {0}", destinationAddress));
					blacklisted = true;
				}
			}

			// Added before any connect events are raised, so lookups by address or id already find
			// the new connection.
			transientDeviceList.Add(newConnection);

			log.Debug(() => string.Format("CreateNewConnection : {0}({1})", destinationAddress, connection.PhysicalAddress));
			if (ProtocolServiceConfigurationMonitor.Current.PerformanceCounterEnabled)
			{
				ProtocolPerformanceCategory.Instance.Increment("#ConnectionsEstablished", PerfCounterInstanceType.MultiInstance);
				ProtocolPerformanceCategory.Instance.Increment("#ConnectionsActive", PerfCounterInstanceType.MultiInstance);
			}

			if (!blacklisted)
			{ // Refuse to properly 'connect' blacklisted devices...
				// Callers pass false for an incoming NAK response, so no connection event is
				// produced for that connection.
				if (!generateConnectionEvent)
					newConnection.DoNotGenerateConnectionEvent();
				switch (destinationAddress.Type)
				{
					case NodeType.emcsController:
						// An unknown controller is kept but discards all data. When events are
						// enabled, an unrecognised-device event is sent if unknown devices are
						// allowed, and the normal connection event is suppressed either way; when
						// events are disabled only the discard flag is set.
						if (!deviceConfigurationList.IsDeviceKnown(destinationAddress, null))
						{
							if (generateConnectionEvent)
							{
								if (deviceConfigurationList.AllowUnknownDeviceConnection)
									newConnection.SendUnrecognisedDeviceEventMessage();
								newConnection.DoNotGenerateConnectionEvent();
							}
							log.Debug(() => string.Format("Connection unknown : {0}", destinationAddress));
							newConnection.DiscardAllData = true;
						}
						break;
					case NodeType.emcsMirrorDevice:
					case NodeType.emcsDataPublisher:
					case NodeType.emcsDataAggregator:
						// Only external-application node types notify subscribers; the remaining
						// node types need no extra step here.
						if (OnExternalApplicationConnect != null)
						{
							try
							{
								OnExternalApplicationConnect(this,
								                             new ExternalApplicationConnectEventArgs(
								                             	newConnection.LogicalDeviceAddress, newConnection.PortId));
							}
							catch (Exception ex)
							{
								processCriticalException("OnExternalApplicationConnect exception : ", ex);
							}
						}
						break;
					case NodeType.errorMessageReceiver:
						break;
					case NodeType.unknown:
						break;
					case NodeType.emcsEventReceiver:
						break;
				}
			}

			// The handler only flags the connection; destruction happens later, when the
			// processing loop sees ReadyForDestruction.
			newConnection.OnDisconnected += device_OnDisconnected;
			return newConnection;
		}



		/// <summary>
		/// Tears a connection down in a fixed order: report the disconnect, detach it from the port
		/// connection, record the end of the port connection, remove it from the live list, then
		/// dispose it. The disconnect message goes out first, while the connection is still usable.
		/// </summary>
		internal void DestroyConnection(DeviceConnection device)
		{
			LogicalAddress deviceAddress = device.LogicalDeviceAddress;
			log.Debug(() => string.Format("DestroyConnection : {0}({1})", deviceAddress, device.Connection.PhysicalAddress));

			// A connection flagged to discard data never reported a connect event, so no matching
			// disconnect event is sent for it.
			if (!device.DiscardAllData)
			{ // Was not declared 'discard'. So must have had a real connected event.
				ConnectData connectData = new ConnectData { IsConnected = false, ProtocolType = 0, RemoteAddress = deviceAddress };
				device.SendConnectionEventMessage(false, connectData);
			}

			device.Connection.RemoveDataReceiver(deviceAddress);

			// record end of connection
			PortManager.DestroyConnection(device.Connection);
			transientDeviceList.Remove(device);

			device.Dispose();

			// Only the active count drops; the established count incremented at creation is left
			// alone.
			if (ProtocolServiceConfigurationMonitor.Current.PerformanceCounterEnabled)
			{
				ProtocolPerformanceCategory.Instance.Decrement("#ConnectionsActive", PerfCounterInstanceType.MultiInstance);
			}
		}


		/// <summary>
		/// Only external-application addresses raise the disconnect event; any other address is
		/// ignored.
		/// </summary>
		private void removeEventConsumerSubscription(LogicalAddress consumerAddress)
		{
			if (consumerAddress.IsExternalApplication)
			{
				if (OnExternalApplicationDisconnect != null)
				{
					try
					{
						OnExternalApplicationDisconnect(this, new ExternalApplicationConnectEventArgs(consumerAddress));
					}
					catch (Exception ex)
					{
						processCriticalException("OnExternalApplicationDisconnect exception : ", ex);
					}
				}
			}
		}

		/// <summary>
		/// Only logs. When the address already maps to a connection over the same port connection,
		/// the event is logged as a warning about an unhandled event on an existing connection;
		/// otherwise it is logged at info level as a new device for an unhandled connection. A null
		/// physical address is shown as an empty string.
		/// </summary>
		private void warnIfConnectionExists(PortConnection connection, LogicalAddress remoteAddress)
		{
			DeviceConnection existingConnection;

			existingConnection = GetExistingDeviceConnection(remoteAddress);
			bool ok = false;
			if (existingConnection != null)
			{
				log.Debug(() => string.Format("Checking existing connections : {0}, {1}", existingConnection.Connection, connection));
				if (existingConnection.Connection.Equals(connection))
					ok = true;
			}

			if (!ok)
			{
				if (log.IsInfoEnabled)
				{
					string addr;
					if (connection.PhysicalAddress != null)
						addr = connection.PhysicalAddress;
					else
						addr = string.Empty;
					log.Info("Created device for Incoming unhandled connection : " + remoteAddress + ", Addr: " + addr + ", Port: " +
						connection.PortId);
				}
			}
			else
			{
				if (log.IsWarnEnabled)
				{
					string addr;
					if (connection.PhysicalAddress != null)
						addr = connection.PhysicalAddress;
					else
						addr = string.Empty;
					log.Warn("Unhandled event on existing connection : " + remoteAddress + ", Addr: " + addr + ", Port: " +
						connection.PortId);
				}
			}
		}

		/// <summary>
		/// Filters a snapshot of the live list to receiver connections, whatever their connection
		/// status; processReceiverStatusRequest reports that status as IsOffline.
		/// </summary>
		private IEnumerable<ReceiverDeviceConnection> getConnectedEventReceivers()
		{
			// take a snapshot of the current connections list
			ICollection<DeviceConnection> connections = transientDeviceList.CreateClone();
			List<ReceiverDeviceConnection> refreshHardwareConnections = new List<ReceiverDeviceConnection>();
			foreach (DeviceConnection hardwareConnection in connections)
			{
				if (hardwareConnection.LogicalDeviceAddress.IsEventReceiverDevice)
				{
					ReceiverDeviceConnection connection = hardwareConnection as ReceiverDeviceConnection;
					if (connection != null)
					{
						refreshHardwareConnections.Add(connection);
					}
				}
			}
			return refreshHardwareConnections;
		}

        /// <summary>
        /// Does nothing when the port manager has no port with this id. When the port's
        /// configuration is no longer valid and its permanent address is an external application,
        /// subscribers hear of the disconnect first. Every connection on the port is then closed
        /// and destroyed before the port itself is destroyed.
        /// </summary>
        private void shutdownPort(int portId)
        {
            IPort port = connectionManager.GetPort(portId);
            if (port != null)
            {
                if (connectionManager.IsPortConfigurationValid(portId) == false)
                {
                    LogicalAddress periodicAddress = port.PermanentAddress;
                    if (periodicAddress.IsExternalApplication)
                        removeEventConsumerSubscription(periodicAddress);
                }

                // Iterates a snapshot because DestroyConnection removes each entry from the live
                // list.
                ICollection<DeviceConnection> connections = transientDeviceList.CreateClone();
                foreach (DeviceConnection connection in connections)
                {
                    if (connection.PortId == portId)
                    {
                        connection.Close();
                        DestroyConnection(connection);

                        log.Debug(() => string.Format("Close Temporary Connection : {0}", connection.LogicalDeviceAddress));
                    }
                }

                connectionManager.DestroyPort(port);
            }
        }

        /// <summary>
        /// Closes and destroys every live connection, destroys all ports, then forces the
        /// active-connection counter to zero rather than relying on each decrement.
        /// </summary>
        protected override void Shutdown()
        {
            ICollection<DeviceConnection> connections = transientDeviceList.CreateClone();
            foreach (DeviceConnection connection in connections)
            {
                connection.Close();
                DestroyConnection(connection);

                log.Debug(() => string.Format("Close Temporary Connection : {0}", connection.LogicalDeviceAddress));
            }

            connectionManager.DestroyAllPorts();

            if (ProtocolServiceConfigurationMonitor.Current.PerformanceCounterEnabled)
            {
                ProtocolPerformanceCategory.Instance.SetRawValue("#ConnectionsActive", PerfCounterInstanceType.MultiInstance, 0);
            }
        }

		/// <summary>
		/// Last connection count written to the info log; Process logs only when the count changes.
		/// </summary>
		private int connectionListCount = 0;
		/// <summary>
		/// Rebuilds port state from scratch: clears the port table, resets the wake event and drops
		/// any queued internal commands, so nothing from a previous run is processed. Each
		/// configured port number is initialized and stored in ports, and the status store then
		/// receives a node tree for the current port configuration.
		/// </summary>
		protected override void Initialize()
		{
            ports.Clear();
            portEvent.Reset();
            taskManager.ClearInternalCommands();

            ICollection<int> portNumberList = connectionManager.PortIdList;
            if (portNumberList != null)
            {
                foreach (int portNumber in portNumberList)
                {
                    IPort port = initializePort(portNumber);
                    ports[portNumber] = port;
                }
                // An empty list usually means the local address matches no port configuration,
                // hence the hint in the log message.
                if (portNumberList.Count == 0)
                {
                    log.Error("No ports configured on " + protocolServiceLocalAddress + ". Check the protocol service address in the .config file.");
                }
            }

			statusStore.SetTree(buildNodeList(connectionManager.PortConfigurations));
			statusStore.ClearUndefinedStates();
		}

		/// <summary>
		/// Turns a configuration-related message into change flags and queues one configuration
		/// load for them. Type checks use exact GetType comparisons, so a subclass of these
		/// messages leaves the flags at Ignore and nothing is loaded. Example: a system change with
		/// an undeleted Site whose controller address is blacklisted yields MemoryOnly plus
		/// BlackList.
		/// </summary>
		private void processConfigurationUpdate(Message updateMessage)
		{
			Type updateType = updateMessage.GetType();
			EmcsConfigurationChangeTypes changeType = EmcsConfigurationChangeTypes.Ignore;
			if (updateType == typeof(AlveVikChangedSystemMessage))
			{
				AlveVikChangedSystemMessage configUpdate = updateMessage as AlveVikChangedSystemMessage;
				if (configUpdate != null)
				{
					foreach (AlveVikChangedSystemMessage.ObjectData configItem in configUpdate.Objects)
					{
						if (configItem.ObjectType == "Controller" || configItem.ObjectType == "Site")
						{
							changeType |= EmcsConfigurationChangeTypes.MemoryOnly;

							if (configItem.ObjectType == "Site" && configItem.Deleted == false)
							{
								// Builds the address of the site's first controller so the
								// blacklist can be checked for the changed site.
								var controllerList = new LogicalAddress(configUpdate.LogicalSourceAddress.SystemId, NodeType.emcsController, (uint)configItem.SiteNumber, OpenAlveVikType.Site, 1);
								if (blacklist.IsDeviceBlacklisted(controllerList, null, null))
									changeType |= EmcsConfigurationChangeTypes.BlackList;
							}
						}
					}
				}
			}
			else if (updateType == typeof(ControllerBlacklistedEvent))
			{
				changeType |= EmcsConfigurationChangeTypes.BlackList;
			}
			else if (updateType == typeof(SolroviaTopographyChangedSystemMessage))
			{
				changeType |= EmcsConfigurationChangeTypes.Topology;
				SolroviaTopographyChangedSystemMessage topologyUpdateMessage = updateMessage as SolroviaTopographyChangedSystemMessage;
				Debug.Assert(topologyUpdateMessage != null);
				// Only an update marked deleted removes the external connection entry and, when a
				// management client exists, deletes its subscriber through the management service;
				// the Topology flag is set for every topology message.
				if (topologyUpdateMessage.EventType == Solrovia.Messaging.Enums.RecordChangeEventType.Updated &&
					topologyUpdateMessage.Deleted == true)
				{
					BaseLogicalAddress externalId = new BaseLogicalAddress((ushort)topologyUpdateMessage.CompoundId.SystemId,
						topologyUpdateMessage.NodeType, (uint)topologyUpdateMessage.CompoundId.ObjectId);
					// receiver, publisher, aggregator deleted - remove the connection and delete the external subscriber.
					allConnections.Remove(externalId);
					if (wcfManagementClient != null)
					{
						log.InfoFormat("Deleting subscriber because external connection {0} has been deleted", externalId);
						wcfManagementClient.ServerProxy.DeleteSubscriber(new LogicalAddress(externalId).ConsumerAddressToString());
					}
				}
			}
			else if (updateType == typeof (ActivePublisherChangedMessage))
			{
				// Publisher changes are applied directly to connections and never trigger a
				// configuration load.
				processActivePublisherChangedMessage(updateMessage as ActivePublisherChangedMessage);
				return;

			}

			if (changeType != EmcsConfigurationChangeTypes.Ignore)
			{
				LoadConfiguration(changeType);
			}
		}

		/// <summary>
		/// Applies a publisher switch: the named receiver connection, if this instance holds one,
		/// takes the new active state with the last message time and topics. When the message marks
		/// a publisher active, every other receiver connection in the same port group is set
		/// inactive. Example: receivers A and B in group 1, A becomes active, so B is set inactive
		/// with no topics.
		/// </summary>
		private void processActivePublisherChangedMessage(ActivePublisherChangedMessage publisherChangedMessage)
		{
			if (publisherChangedMessage != null)
			{
				// Find the ReceiverDeviceConnection on this protocol service instance that is the new active publisher.
				ReceiverDeviceConnection deviceConnection = transientDeviceList.GetSendConnection(publisherChangedMessage.ActivePublisher) as ReceiverDeviceConnection;

				// If we do have a connection to this receiver (we should always because this message always comes over the event bus and not port connections)
				// Notify the connection that it has become the active Publisher. A null connection indicates this is a standby receiver
				// There is only one active publisher device connection per port group.
				if (deviceConnection != null)
				{
					deviceConnection.SetActivePublisher(publisherChangedMessage.IsActive, publisherChangedMessage.LastMessageTime, publisherChangedMessage.LastMessageTopics);
				}

				// Notify the other device connections of the changed status. This allows innovations to update customer gui with the active publisher address
				// Other protocols need this in an unsolicited response
                if (publisherChangedMessage.IsActive)
                {
                    // A null result means no connections are known for that port group, and no
                    // other receiver needs updating.
                    ICollection<DeviceConnection> portGroupPublishers = transientDeviceList.GetPortGroupConnections(publisherChangedMessage.PortGroup);
                    if (portGroupPublishers != null)
                    {
                        foreach (DeviceConnection pubConnection in portGroupPublishers)
                        {
                            ReceiverDeviceConnection rdc = pubConnection as ReceiverDeviceConnection;
                            if (rdc != null)
                            {
                                if (rdc.LogicalDeviceAddress != publisherChangedMessage.ActivePublisher)
                                {
                                    rdc.SetActivePublisher(false, publisherChangedMessage.LastMessageTime, null);
                                }
                            }
                        }
                    }
                }
			}
		}

		/// <summary>
		/// Answers a hardware status command with one status per receiver connection, echoing the
		/// request's sequence number and unique id so the caller can match the reply. The response
		/// is fed into the incoming message handler, so it returns to the bus through the normal
		/// inbound path.
		/// </summary>
		private void processReceiverStatusRequest(BaseStationHardwareStatusCommand receiverStatusRequest)
		{
			// get the list of currently connected rc80 connections
			IEnumerable<ReceiverDeviceConnection> connectedEventReceivers = getConnectedEventReceivers();
			// add a status object for each event receiver we have a connection to
			IEnumerable<ReceiverStatus> statuses = connectedEventReceivers.Select(receiverConnection =>
				new ReceiverStatus
				{
					NodeId = (int)receiverConnection.LogicalDeviceAddress.NodeId,
					HardwareType = receiverConnection.LogicalDeviceAddress.Type,
					PortId = receiverConnection.PortId,
					PortGroupId = receiverConnection.PortGroupId,
					IsStandby = !receiverConnection.IsPrimary,
					IsActivePublisher = receiverConnection.IsActivePublisher,
					IsOffline = !(receiverConnection.ConnectionStatus == ConnectionState.Connected)
				}
			);

			// now build the response
			BaseStationHardwareStatusResponse response = new BaseStationHardwareStatusResponse(receiverStatusRequest, statuses.ToArray())
			{
				ResponseSequenceNumber = receiverStatusRequest.SequenceNumber,
				ResponseUniqueId = receiverStatusRequest.UniqueId
			};

			// reflect the response message to the message bus wanting the information.
			if (incomingMessageHandler != null)
				incomingMessageHandler.Receive(new IncomingMessage(response), false);
		}

		// internal command list has an item
		private void taskManager_OnInternalMessageQueued(object sender, EventArgs e)
		{
			// Wakes the processing loop; the commands themselves stay queued in the task manager
			// until Process drains them.
			portEvent.Set();
		}

		/// <summary>
		/// Runs on whichever thread raises the disconnect; it only flags the connection so that
		/// destruction stays on the processing thread. Exceptions are counted rather than rethrown
		/// to the raiser.
		/// </summary>
		private void device_OnDisconnected(object sender, EventArgs e)
		{
			try
			{
				DeviceConnection connection = sender as DeviceConnection;
				if (connection != null)
				{
					LogicalAddress address = connection.LogicalDeviceAddress;
					log.Debug(() => string.Format("Device Disconnected : {0}", address));
					connection.FlagForDisconnection();
				}
			}
			catch (Exception ex)
			{
				processCriticalException("device_OnDisconnected exception : ", ex);
			}
		}

		// TCP/IP - somebody connected.  Someone needs to create the object to handle the incoming connection
		private void port_OnIncomingConnection(object sender, UnhandledConnectionEventArgs e)
		{
			try
			{
				PortConnection connection = sender as PortConnection;
				if (connection != null)
				{
					// Enforces the configured cap on live connections; e.g. with a maximum of 100
					// and 100 connections already in the list, the new socket is disconnected at
					// once.
					if (transientDeviceList.Count >= ProtocolServiceConfigurationMonitor.Current.MaxDeviceConnections)
					{
						log.Warn("Too many Protocol service device connections.");
						connection.Disconnect();
					}
					else
					{
						ConnectData connectData = e.Data;
						LogicalAddress address = connectData.RemoteAddress;
						if (address != null)
						{
							// The check only produces log output, so it is skipped when warnings
							// are off.
							if (log.IsWarnEnabled)
								warnIfConnectionExists(connection, address);
							DeviceConnection newConnection = CreateConnectionFromPortConnection(connection, address, true);
							newConnection.Connected(connectData);
						}
						else
						{
							if (log.IsInfoEnabled)
								log.Info("Discarding connection with no source address.");
						}
					}
				}
			}
			catch (Exception ex)
			{
				processCriticalException("port_OnIncomingConnection exception : ", ex);
			}
		}

		// UDP - someone sent a message.  Someone needs to create the object to handle the incoming message
		private void port_OnIncomingUnhandledMessage(object sender, UnhandledMessageEventArgs e)
		{
			try
			{
				PortConnection portConnection = sender as PortConnection;
				if (portConnection != null)
				{
					Message unhandledMessage = e.UnhandledMessage.Message;
					if (unhandledMessage != null)
					{
						LogicalAddress sourceAddress = e.SourceAddress;

						if (sourceAddress != null)
						{
							warnIfConnectionExists(portConnection, sourceAddress);

							// A NAK response from an unknown sender still creates a connection,
							// but without a connection event.
							bool generateConnectionEvent = true;
							// Set up the DeviceConnection to not generate a connection message if the incoming response is a nak
							if (unhandledMessage.Type == MessageType.Response)
							{
								ResponseMessage responseMessage = unhandledMessage as ResponseMessage;
								if (responseMessage != null)
									if (!responseMessage.Ack)
										generateConnectionEvent = false;
							}

							DeviceConnection connection = CreateConnectionFromPortConnection(portConnection, sourceAddress, generateConnectionEvent);
							// The connection is marked connected with the port's protocol before
							// the message is delivered, so it receives the message as an
							// established connection.
							connection.Connected(new ConnectData
							{
								ProtocolType = portConnection.Protocol,
								IsConnected = true
							});

							connection.Receive(e.UnhandledMessage, false);
						}
						else
						{
							if (log.IsErrorEnabled)
								log.Error("Discarding message with no source address.");
						}
						// Marks the data processed whenever a message was present, including when
						// it was discarded for lacking a source address.
						e.MarkDataProcessed();
					}
				}
			}
			catch (Exception ex)
			{
				processCriticalException("port_OnIncomingConnection exception : ", ex);
			}
		}

		// port configuration changed - restart the port to reconnect to the device with new connection information
		private void portConfiguration_OnPortDataUpdated(object sender, PortConfigurationEventArgs e)
		{
			try
			{
				if (log.IsInfoEnabled)
					log.Info("Port configuration updated : " + e.PortNumber + " init : " + e.IsInitialization);
				// Negative port numbers, initialization-time updates and updates while the manager
				// is stopped are only logged; a restart happens only for a live update to a real
				// port.
				if (e.PortNumber >= 0 && !e.IsInitialization && IsRunning)
				{
					restartPort(e.PortNumber);
				}
			}
			catch (Exception ex)
			{
				processCriticalException("portConfiguration_OnPortDataUpdated exception : ", ex);
			}
		}

		/// <summary>
		/// Forwards the port configuration's subscription-check request to this manager's own
		/// subscribers; exceptions are counted rather than rethrown.
		/// </summary>
		private void PortConfigurationOnOnSubscriptionCheckRequired(object sender, EventArgs eventArgs)
		{
			try
			{
				if (OnSubscriptionCheckRequired != null)
					OnSubscriptionCheckRequired(this, null);
			}
			catch (Exception ex)
			{
				processCriticalException("PortConfigurationOnOnSubscriptionCheckRequired exception : ", ex);
			}
		}

		/// <summary>
		/// The critical queue state arrives from the message handler; the bus-requested state is
		/// combined with it inside updateFlowControlStatus.
		/// </summary>
		private void incomingMessageHandler_CriticalQueueStatus(object sender, CriticalQueueEventArgs e)
		{
			updateFlowControlStatus(e.QueueFull);
		}

		/// <summary>
		/// Builds a two-level tree for the status store: one root for the protocol service, then,
		/// for each enabled port, a port node plus a node for its permanent address when that
		/// address has a known node type. Both kinds hang directly under the root. Example: ports 1
		/// and 2 enabled, only port 1 with a permanent address, gives root, port 1, device, port 2.
		/// </summary>
		private static ICollection<NodeTreeItem> buildNodeList(IPortConfigurationList portConfiguration)
		{
			List<NodeTreeItem> nodeTreeList = new List<NodeTreeItem>();
			NodeTreeItem protocolServiceNode = new NodeTreeItem
			                                    	{
			                                    		Address = protocolServiceLocalAddress.ToString(),
			                                    		NodeType = protocolServiceLocalAddress.NodeType.ToString(),
			                                    		Children = new List<NodeTreeItem>()
			                                    	};
			nodeTreeList.Add(protocolServiceNode);

			foreach (int portId in portConfiguration.PortIdList)
			{
				ConfigurationDictionary configurationDictionary = portConfiguration.GetPortConfiguration(portId);
				PortConfiguration pc = new PortConfiguration(configurationDictionary, portId, protocolServiceLocalAddress.SystemId, (int)protocolServiceLocalAddress.NodeId);

				if (pc.Enabled)
				{
					// next level of node ....
					LogicalAddress periodicAddress = new LogicalAddress(ComponentIdentification.Current.SystemId,
						protocolServiceLocalAddress.NodeType, protocolServiceLocalAddress.NodeId,
						OpenAlveVikType.Port, (ushort) portId);

					NodeTreeItem periodicItem = new NodeTreeItem
					                            	{
					                            		Address = periodicAddress.ToString(),
					                            		Name = "Port " + portId,
					                            		NodeType = periodicAddress.NodeType.ToString(),
					                            		Parent = protocolServiceNode
					                            	};
					nodeTreeList.Add(periodicItem);
					protocolServiceNode.Children.Add(periodicItem);


					if (pc.PermanentAddress != null &&
						pc.PermanentAddress.NodeType != NodeType.unknown)
					{
						NodeTreeItem deviceItem = new NodeTreeItem
						                          	{
						                          		Address = pc.PermanentAddress.ToString(),
						                          		Name = pc.PermanentAddress.ToString(),
						                          		NodeType = pc.PermanentAddress.NodeType.ToString(),
						                          		Parent = protocolServiceNode
						                          	};
						nodeTreeList.Add(deviceItem);
						protocolServiceNode.Children.Add(deviceItem);
					}
				}
			}
			return nodeTreeList;
		}

		/// <summary>
		/// Does not restart the port itself: it builds a ConfigurationChanged port event addressed
		/// to the port and injects it into the incoming message handler, so the restart happens
		/// wherever that message is processed.
		/// </summary>
		private void restartPort(int portNumber)
		{
			// send an internal port restart request.
            LogicalAddress portAddress = new LogicalAddress(ProtocolServiceLocalAddress.SystemId,
                                        ProtocolServiceLocalAddress.NodeType,
                                        ProtocolServiceLocalAddress.NodeId,
                                        OpenAlveVikType.Port,
                                        (ushort) portNumber);
            var portMessage = new PortEventMessage(portAddress, ProtocolServiceLocalAddress, DateTime.UtcNow,
                                                             (uint) portNumber,
                                                               null,
                                                               null,
                                                               CauseType.Normal,
                                                               null,
                                                               PortEventType.ConfigurationChanged,
                                                               false, MessageFormat.Xml, null);
			incomingMessageHandler.Receive(new IncomingMessage(portMessage), false);
		}

		/// <summary>
		/// Tries for up to 100 ms to take the load slot. On success the load, tree rebuild and
		/// clearing of undefined states run on a thread pool thread and the slot is released in
		/// finally even when the load throws; the method returns true without waiting. On timeout
		/// it returns false and the caller requeues the command.
		/// </summary>
		private bool invokeLoadConfiguration(ProtocolServiceLoadConfigurationCommand command)
		{
			if (isLoadingSemaphore.WaitOne(100))
			{
				ThreadPool.QueueUserWorkItem(e =>
				{
					try
					{
						connectionManager.LoadConfiguration(command.ConfigurationType);
						statusStore.SetTree(buildNodeList(connectionManager.PortConfigurations));
						statusStore.ClearUndefinedStates();
					}
					catch (Exception ex)
					{
						log.Error("Unhandled exception in LoadConfiguration : " + ex.Message);
					}
					finally
					{
						isLoadingSemaphore.Release();
					}
				});
				return true;
			}
			return false;
		}

		/// <summary>
		/// Runs on the processing thread. A port restart shuts the port down and initializes it
		/// again; a configuration load is retried later when another load holds the slot; an Xoff
		/// command stores the bus-requested state and recomputes flow control with the current
		/// critical queue state.
		/// </summary>
		private void processInternalCommand(IMessage command)
		{
			if (command is PortRestartCommand)
			{
				PortRestartCommand restartCommand = command as PortRestartCommand;
				int portNumber = restartCommand.ObjectId;
				shutdownPort(portNumber);
				initializePort(portNumber);
			}
			else if (command is ProtocolServiceLoadConfigurationCommand)
			{
				ProtocolServiceLoadConfigurationCommand loadConfigurationCommand =
					command as ProtocolServiceLoadConfigurationCommand;
				if (!invokeLoadConfiguration(loadConfigurationCommand))
				{
					if (log.IsInfoEnabled)
						log.Info("Another Load Configuration in progress. Try again in a bit ...");
					taskManager.QueueInternalCommand(loadConfigurationCommand);
				}
			}
			else if (command is ProtocolServiceXoffCommand)
			{
				ProtocolServiceXoffCommand xoffCommand = command as ProtocolServiceXoffCommand;
				messageBusRequestedState = xoffCommand.State;
				updateFlowControlStatus(incomingMessageHandler.CriticalQueueFull);
			}
		}

		/// <summary>
		/// Busy wins if either source asks for it: e.g. queue not full but bus requested Busy gives
		/// Busy; Normal only when the queue is not full and the bus asked for Normal.
		/// </summary>
		private void updateFlowControlStatus(bool criticalQueueFull)
		{
			if (criticalQueueFull || messageBusRequestedState == FlowControlState.Busy)
				connectionManager.FlowControlStatus = FlowControlState.Busy;
			else
				connectionManager.FlowControlStatus = FlowControlState.Normal;
		}


		#endregion

        #region Implementation of ProcessorBase

        /// <summary>
        /// Only portEvent is returned here, so it is the only event that can wake the loop before
        /// its timeout.
        /// </summary>
        protected override ICollection<WaitHandle> BuildWaitHandles()
        {
            return new List<WaitHandle> { portEvent };
        }

        protected override int WaitTimeout { get { return 10000; } }

        /// <summary>
        /// Trigger index 1 drains every queued internal command and returns; index 0 and any other
        /// index fall through to the connection sweep below.
        /// </summary>
        protected override void Process(int triggerIndex)
        {
            switch (triggerIndex)
            {
                case 0:
                    break;
                case 1:
                    { // an internal command has been inserted
                        IMessage command = taskManager.GetNextInternalCommand();
                        while (command != null)
                        {
                            processInternalCommand(command);
                            command = taskManager.GetNextInternalCommand();
                        }
                    }
                    return;
            }

            // Snapshot, since destroying a connection removes it from the live list during the
            // loop.
            ICollection<DeviceConnection> connections = transientDeviceList.CreateClone();
            if (log.IsInfoEnabled)
            {
                if (connections.Count != connectionListCount)
                {
                    connectionListCount = connections.Count;
                    log.Info("Device List : " + connectionListCount + " connections.");
                }
            }

            foreach (DeviceConnection deviceConnection in connections)
            {
                // A permanent connection stuck in Connecting past its connect timeout is told to
                // connect again over the same port group and physical address, routed from this
                // node.
                if (deviceConnection.Permanent && deviceConnection.ConnectionStatus == ConnectionState.Connecting &&
                    deviceConnection.IdleTime > deviceConnection.ConnectTimeout)
                {
                    if (log.IsWarnEnabled)
                        log.Warn("Permanent connection didn't connect within the connecting time : " + deviceConnection.LogicalDeviceAddress);

                    deviceConnection.Connect(new RoutingAddress(protocolServiceLocalAddress.NodeId, deviceConnection.PortGroupId, deviceConnection.Connection.PhysicalAddress));
                }

                // Connections become ready for destruction on their own side (for example after
                // FlagForDisconnection); they are closed and destroyed here on the processing
                // thread.
                if (deviceConnection.ReadyForDestruction)
                {
                    {
                        log.Debug(() => string.Format("-- Disconnect {0} : {1} ({2}, {3})",
                            deviceConnection.LogicalDeviceAddress,
                            deviceConnection.IdleTime,
                            deviceConnection.Connection.LowerLayerConnection.LowerLayerConnection.LowerLayerConnection.GetType().Name,
                            deviceConnection.ConnectionStatus));
                    }


                    deviceConnection.Close();
                    DestroyConnection(deviceConnection);
                }
                else
                {
                    log.Debug(() => string.Format("-- {0} : {1} ({2}, {3})",
                        deviceConnection.LogicalDeviceAddress,
                        deviceConnection.IdleTime,
                        deviceConnection.Connection.LowerLayerConnection.LowerLayerConnection.LowerLayerConnection.GetType().Name,
                        deviceConnection.ConnectionStatus));
                }
            }
        }
        #endregion



        #region IMessageSender Members

        /// <summary>
        /// Routes one outgoing message and returns the result to the message bus. Order matters:
        /// configuration events are consumed first, then target checks reject messages that cannot
        /// reach hardware, local status requests are answered, and only then is a device connection
        /// found or created. Responses never create a connection; commands and other types need a
        /// route and may create one.
        /// </summary>
        public UpdateResult Send(OutgoingMessage message, bool morePending)
		{
			if (message == null)
				throw new ArgumentNullException("message");

			Message sendMessage = message.Message;
			ProtocolPerformanceCategory.Instance.UpdateMessageCounters(sendMessage, true);
			// A blacklisted-controller event is treated as a configuration update even when its
			// type is not Event.
			if (sendMessage.Type == MessageType.Event || message.Message is ControllerBlacklistedEvent)
			{
				processConfigurationUpdate(sendMessage);
				return UpdateResult.Successful;
			}

			if (message.TargetAddress == null)
			{
				// server events don't have a target
				if (sendMessage is ServerEventMessage)
				{
					taskManager.ProcessMessage(sendMessage);
					return UpdateResult.Successful;
				}

                if (log.IsErrorEnabled)
                    log.Error("Can't send message without target address : " + sendMessage.Topic);
                return UpdateResult.UnSuccessfulPermanent;
            }

			if (message.TargetAddress.IsInternalEmcsComponent || message.TargetAddress.NodeType == NodeType.unknown)
			{
				if (log.IsErrorEnabled)
					log.Error("Message cannot be sent to hardware, as it is targeted to an internal component : " +
					          sendMessage.Topic);
				return UpdateResult.UnSuccessfulPermanent;
			}

			// status request sent to connected controllers (addressed to this protocol service)
			if (message.TargetAddress.Type == Solrovia.Messaging.NodeType.emcsReceiverAddress || message.TargetAddress.Type == Solrovia.Messaging.NodeType.ProtocolService)
			{
				// get the currently connected receivers, send the status object in a response
				if (message.Message.Type == MessageType.Command)
				{
					BaseStationHardwareStatusCommand request = message.Message as BaseStationHardwareStatusCommand;
					if (request != null)
					{
						processReceiverStatusRequest(request);
					}
					else
					{
						if (log.IsWarnEnabled)
							log.Warn("Protocol service ignored command : " + sendMessage.Topic);
					}
				}
				return UpdateResult.Successful;
			}

			if (!IsRunning)
			{
				if (log.IsErrorEnabled)
					log.Warn("Can't send message when device manager is not running.");
				return UpdateResult.Permanent;
			}

			DeviceConnection hardwareConnection = null;

			switch (sendMessage.Type)
			{
				// Responses go back on an existing connection only: by connection id when one is
				// given, otherwise by address. A missing connection falls through to the permanent
				// failure below.
				case MessageType.Response:
					// Find existing connection
					if (message.DeviceConnectionId > 0)
						hardwareConnection = GetExistingDeviceConnection(message.DeviceConnectionId);
					else
						hardwareConnection = GetExistingDeviceConnection(message.TargetAddress);

					if (hardwareConnection == null)
					{
						if (log.IsWarnEnabled)
							log.Warn("No connection to send response : " + sendMessage.LogicalTargetAddress);
					}
					break;
				case MessageType.Command:
			    default:
					// Find existing connection
					if (message.Route == null)
					{
						if (log.IsErrorEnabled)
							log.Error("Message contains no routing information : " + sendMessage.Topic);
						return UpdateResult.UnSuccessfulPermanent;
					}

					if (sendMessage.Type == MessageType.Command)
					{
						CommandMessage commandMessage = sendMessage as CommandMessage;
						if (commandMessage != null)
						{
							// Addressable IO commands for a controller are retargeted to the port
							// group's active base-station connection when one exists, so the
							// command goes out through that base station instead of a controller
							// connection.
							if (commandMessage.ObjectType == OpenAlveVikType.AddressableIo)
							{
								if (message.TargetAddress.Type == NodeType.emcsController)
								{
									DeviceConnection broadcastConnection = transientDeviceList.GetActiveBasestationConnection(message.Route.PortGroupId);
									if (broadcastConnection != null)
									{
										commandMessage.LogicalTargetAddress = broadcastConnection.LogicalDeviceAddress;
										hardwareConnection = broadcastConnection;
										log.Debug(() => string.Format("Changed target of base-station message : " + sendMessage.Topic));
									}
								}
							}
						}
					}

					if (hardwareConnection == null)
					{
						hardwareConnection = getDevice(message.TargetAddress, message.Route);
						// When the chosen connection is not yet connected, the message goes
						// through ConnectAndSend and that first result is what the bus receives.
						if ((hardwareConnection != null) && (hardwareConnection.ConnectionStatus != ConnectionState.Connected))
						{
							UpdateResult updateResult = hardwareConnection.ConnectAndSend(message, morePending);

							// update result returns to the message bus, updating the buffered message status
							//
							// Was handing the connected status back to the message bus when the message was handed to the connection.
							// Network async writes may time-out so the status does not reflect transmission or connection status.
							//
							// TCP connection is attempting to connect, fail this message - as there is no connection yet
							if (updateResult == UpdateResult.UnSuccessfulTryAgain && hardwareConnection.ConnectionStatus == ConnectionState.Failed)
							{
                                if (log.IsInfoEnabled)
                                    log.Info("Try creating a new connection for command, since current one is disconnected : " + message.TargetAddress);

								hardwareConnection = getDevice(message.TargetAddress, message.Route);
								if ((hardwareConnection != null) && (hardwareConnection.ConnectionStatus != ConnectionState.Connected))
								{
									hardwareConnection.ConnectAndSend(message, morePending);
								}
							}

							return updateResult;
						}
					}
					break;
			}

		    // Reached when no connection exists for a response, or when getDevice could not create
		    // one for a command.
		    if (hardwareConnection == null)
		    {
		        log.Warn("Can't create connection : " + message.TargetAddress);
		        return UpdateResult.Permanent;
		    }

		    {
		        // Connected connections send directly; the connection's result is handed back to
		        // the bus unchanged.
		        UpdateResult updateResult = hardwareConnection.Send(message, morePending);
		        return updateResult;
		    }
		}
		#endregion

        /// <summary>
        /// Unsubscribes from the task manager and stops the processing loop before closing its wait
        /// handle, then disposes every connection, the live list, the port manager and the
        /// semaphore. Any exception is logged as fatal, and base disposal still runs in finally.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    taskManager.OnInternalMessageQueued -= taskManager_OnInternalMessageQueued;
                    StopProcessing();
                    portEvent.Close();

                    ICollection<DeviceConnection> connections = transientDeviceList.CreateClone();
                    foreach (DeviceConnection connection in connections)
                    {
                        connection.Dispose();
                    }
                    transientDeviceList.Dispose();
                    connectionManager.Dispose();
                    isLoadingSemaphore.Close();
                }
            }
            catch (Exception ex)
            {
                log.Fatal("DeviceManager dispose exception : " + ex);
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Finalizer path: Dispose(false) skips all managed cleanup, and a debugger alert is raised
        /// for the undisposed instance.
        /// </summary>
        ~DeviceManager()
        {
            Dispose(false);
            DebuggingAsserter<DeviceManager>.DisplayAlertIfDebuggee(this);
        }
    }
}
