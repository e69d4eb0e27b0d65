/*
 * Creates communication ports from per-port configuration, groups them into PortGroup objects
 * keyed by the group id in each port's configuration, and routes port, connection and flow-control
 * requests to the right group so callers never handle groups themselves. One reader/writer lock
 * guards the map of groups: lookups take the read lock, while creating ports and destroying all
 * ports take the write lock. The constructor registers one performance-counter factory per
 * protocol value for the session, link, physical and translation layers. CreatePort takes one
 * factory from each of those tables to build the port's counters before the group builds the port.
 * The constructor must run before CreatePort or IsPortConfigurationValid, because both read the
 * static service address it stores.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.Protocol.Translation;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.LinkLayer;
using Solrovia.Emcs.ProtocolService.PhysicalLayer;
using Solrovia.Emcs.ProtocolService.LinkLayer.DigitalReceiver;
using Solrovia.Emcs.ProtocolService.LinkLayer.Redcare;
using Solrovia.Emcs.ProtocolService.LinkLayer.IxneDex;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ConfigurationContracts;

namespace Solrovia.Emcs.ProtocolService.Ports
{
    /// <summary>
    /// A class that handles ports. Ports are grouped together 
    /// based on physical connectivity. Port managment is done to
    /// ensure the main protocol program won't care about port grouping
    /// </summary>
    public sealed class PortManager : IDisposable
    {
        /// <summary>
        /// Static, so every PortManager shares one logger, named after the declaring type.
        /// </summary>
        static readonly SolroviaLogger log = SolroviaLogger.GetLogger( global::System.Reflection.MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// This is the address of the protocol service. This is empty before port manager is created
        /// </summary>
        private static LogicalAddress protocolServiceAddress = null;

        /// <summary>
        /// Holds the per-port configuration dictionaries read by IsPortConfigurationValid,
        /// CreatePort and DestroyPort, and reloaded by LoadConfiguration.
        /// </summary>
        private readonly IPortConfigurationList portConfigurations;

        /// <summary>
        /// Each entry is added by CreatePort the first time a port names that group. Nothing in
        /// this class removes entries, so a group stays in the map after its ports are destroyed.
        /// </summary>
        private readonly Dictionary<CompoundId, PortGroup> portGroupList = new Dictionary<CompoundId, PortGroup>();
        /// <summary>
        /// Recursion is allowed, so a thread that already holds this lock can enter it again
        /// without getting a LockRecursionException.
        /// </summary>
        private readonly ReaderWriterLockSlim portGroupListLock = new ReaderWriterLockSlim (LockRecursionPolicy.SupportsRecursion);

        //maps second level protocols(sessions) to their respective counter tables
        private readonly Dictionary<SessionLayerProtocol, PortPerformanceCategoryBase> sessionCounters = new Dictionary<SessionLayerProtocol, PortPerformanceCategoryBase>();
        //maps third level protocols(links) to their respective counter tables
        private readonly Dictionary<LinkLayerProtocol, PortPerformanceCategoryBase> linkCounters = new Dictionary<LinkLayerProtocol, PortPerformanceCategoryBase>();
        //maps forth level protocols(physicals) to their respective counter tables
        private readonly Dictionary<PhysicalLayerProtocol, PortPerformanceCategoryBase> physicalCounters = new Dictionary<PhysicalLayerProtocol, PortPerformanceCategoryBase>();
        //maps translation protocols(translations) to their respective counter tables
        private readonly Dictionary<MessageFormat, PortPerformanceCategoryBase> translationCounters = new Dictionary<MessageFormat, PortPerformanceCategoryBase>();
        /// <summary>
        /// Handed to every PortGroup that CreatePort adds.
        /// </summary>
        private readonly IDeviceConfigurationList configurationList;
        /// <summary>
        /// The only constructor argument checked for null. It is passed to every port created
        /// through a group.
        /// </summary>
        private readonly IDataTransferHandler dataTransferHandler;
        /// <summary>
        /// Passed to every counter instance that createPortPerformanceCounters creates.
        /// </summary>
        private readonly Solrovia.Diagnostics.ICriticalPerfCategory criticalCounterCategory;
        /// <summary>
        /// Handed to every new PortGroup.
        /// </summary>
        private readonly IMessageReceiver eventMessageHandler;

        /// <summary>
        /// Passed to each port at creation and reloaded first in LoadConfiguration.
        /// </summary>
        private readonly IAuthenticatorFactory authenticatorFactory;
        /// <summary>
        /// Passed to each port at creation.
        /// </summary>
        private readonly IOpenSolroviaTemplateManager templateManager;
        /// <summary>
        /// Handed to every new PortGroup and reloaded in LoadConfiguration.
        /// </summary>
        private readonly ISiteTimeZones timeZoneConfiguration;

        /// <summary>
        /// Port manager constructor
        /// </summary>
        /// <param name="protocolServiceAddress">This instance's address</param>
        /// <param name="portConfiguration">Pointer to the port configuration</param>
        /// <param name="configurationList">Pointer to the device configuration</param>
        /// <param name="authenticatorFactory">Pointer to the authentication factory</param>
        /// <exception cref="ArgumentNullException">Throws if the data transfer handler is null</exception>
        public PortManager(LogicalAddress protocolServiceAddress, IPortConfigurationList portConfiguration,
            ISiteTimeZones timeZoneConfiguration, IDeviceConfigurationList configurationList,
            IAuthenticatorFactory authenticatorFactory, IDataTransferHandler dataTransferHandler,
            IMessageReceiver eventMessageHandler, Solrovia.Diagnostics.ICriticalPerfCategory criticalCounterCategory,
            IOpenSolroviaTemplateManager templateManager)

        {
            // Only this argument is checked. A null in any other argument shows up at first use
            // instead; for example, a null address makes CreatePort throw when it reads SystemId.
            if (dataTransferHandler == null)
                throw new ArgumentNullException("dataTransferHandler");
            this.dataTransferHandler = dataTransferHandler;
            this.criticalCounterCategory = criticalCounterCategory;
            this.eventMessageHandler = eventMessageHandler;
            this.authenticatorFactory = authenticatorFactory;
            this.templateManager = templateManager;
            // This is a static field, so the most recently constructed PortManager decides the
            // address that every instance and the ProtocolServiceAddress property see.
            PortManager.protocolServiceAddress = protocolServiceAddress;
            portConfigurations = portConfiguration;
            this.timeZoneConfiguration = timeZoneConfiguration;
            this.configurationList = configurationList;

            // Each table maps one protocol value to one factory. A port whose configuration names
            // a value with no entry gets no counters, and CreatePort then refuses the port.
            // Dictionary.Add throws on a duplicate key, so each value may appear only once per
            // table.
            PortPerformanceCategoryBase counterCreator;

            // The None entries map to TransparentCounters, so a port without that layer still
            // finds a factory in every table.
            counterCreator = new TransparentCounters();
            sessionCounters.Add(SessionLayerProtocol.None, counterCreator);

            counterCreator = new Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.OpenSolroviaCounters();
            sessionCounters.Add(SessionLayerProtocol.OpenSolrovia, counterCreator);

            counterCreator = new TransparentCounters();
            linkCounters.Add(LinkLayerProtocol.None, counterCreator);

            counterCreator = new Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol.EpcpCounters();
            linkCounters.Add(LinkLayerProtocol.Epcp, counterCreator);

            counterCreator = new DigitalReceiverProtocolCounters();
            linkCounters.Add(LinkLayerProtocol.DigitalReceiver, counterCreator);

            counterCreator = new RedcareProtocolCounters();
            linkCounters.Add(LinkLayerProtocol.Redcare, counterCreator);

            counterCreator = new IxneDexProtocolCounters();
            linkCounters.Add(LinkLayerProtocol.IxneDex, counterCreator);

            counterCreator = new TransparentCounters();
            physicalCounters.Add(PhysicalLayerProtocol.None, counterCreator);

            counterCreator = new Solrovia.Emcs.ProtocolService.PhysicalLayer.SerialCounters();
            physicalCounters.Add(PhysicalLayerProtocol.Serial, counterCreator);

            counterCreator = new Solrovia.Emcs.ProtocolService.PhysicalLayer.TcpIPCounters();
            physicalCounters.Add(PhysicalLayerProtocol.TcpIP, counterCreator);

            counterCreator = new Solrovia.Emcs.ProtocolService.PhysicalLayer.DialupCounters();
            physicalCounters.Add(PhysicalLayerProtocol.Dialup, counterCreator);

            // The UnitTest physical protocol also resolves to TransparentCounters.
            counterCreator = new Solrovia.Emcs.ProtocolService.CommonProtocol.TransparentCounters();
            physicalCounters.Add(PhysicalLayerProtocol.UnitTest, counterCreator);


            //translate
            counterCreator = new ZendenexCounters();
            // This table has no None entry. A port's counters can only be built when its
            // MessageFormat is one of the six formats registered here.
            translationCounters.Add(MessageFormat.Zendenex, counterCreator);

            counterCreator = new DigitalReceiverCounters();
            translationCounters.Add(MessageFormat.DigitalReceiver, counterCreator);

            counterCreator = new RedcareCounters();
            translationCounters.Add(MessageFormat.Redcare, counterCreator);

            counterCreator = new IxneDexCounters();
            translationCounters.Add(MessageFormat.IxneDex, counterCreator);

            counterCreator = new ApplicationInterfaceCounters();
            translationCounters.Add(MessageFormat.ApplicationInterfaceV1, counterCreator);

            counterCreator = new Solrovia.Emcs.ProtocolService.Protocol.Translation.Asn1Counters();
            translationCounters.Add(MessageFormat.Asn1, counterCreator);
        }

        /// <summary>
        /// returns pointer to port configuration
        /// </summary>
        public IPortConfigurationList PortConfigurations
        {
            get { return portConfigurations; }
        }

        /// <summary>
        /// Port manager's flow control state
        /// </summary>
        public FlowControlState FlowControlStatus
        {
            // Reports Stop if at least one group is Stop, otherwise Pass. With no groups the
            // result is Pass. For example, groups in the states Pass, Stop and Pass give Stop.
            get
            {
                FlowControlState state = FlowControlState.Pass;
                try
                {
                    portGroupListLock.EnterReadLock();
                    foreach (PortGroup portGroup in portGroupList.Values)
                    {
                        if (portGroup.FlowControlStatus == FlowControlState.Stop)
                            state = FlowControlState.Stop;
                    }
                }
                finally
                {
                    portGroupListLock.ExitReadLock();
                }

                return state;
            }
            
            // Pushes the value into every existing group, assigning only where a group's state
            // differs. Because this holds the write lock, CreatePort cannot add a group partway
            // through the loop. A group added after this call does not receive the value from
            // here.
            set
            {
                try
                {
                    portGroupListLock.EnterWriteLock();
                    foreach (PortGroup portGroup in portGroupList.Values)
                    {
                        if (portGroup.FlowControlStatus != value)
                            portGroup.FlowControlStatus = value;
                    }
                }
                finally
                {
                    portGroupListLock.ExitWriteLock();
                }

            }
        }

        /// <summary>
        /// returns the list of port ids that this port manager is responsible for
        /// </summary>
        public ICollection<int> PortIdList
        {
            // Read straight from the configuration list rather than from the groups, so it lists
            // configured ids, not ports that were actually created.
            get { return portConfigurations.PortIdList; }
        }

        /// <summary>
        /// Builds a new list on each call from every group's offline ids, so callers get a snapshot
        /// that later changes to the groups do not affect.
        /// </summary>
        public ICollection<int> PortIdsOffline
        {
            get
            {
                List<int> portsOffline = new List<int>();

                try
                {
                    portGroupListLock.EnterReadLock();
                    
                    foreach (var portGroup in portGroupList.Values)
                    {
                        foreach (int portId in portGroup.PortIdsOffline)
                        {
                            portsOffline.Add(portId);
                        }
                    }
                }

                finally
                {
                    // The check means ExitReadLock runs only when EnterReadLock actually acquired
                    // the lock. Exiting a lock that is not held would throw and hide the original
                    // exception.
                    if (portGroupListLock.IsReadLockHeld)
                        portGroupListLock.ExitReadLock();
                }

                return portsOffline;
            }
        }

        /// <summary>
        /// Gets this instance's address
        /// </summary>
        internal static LogicalAddress ProtocolServiceAddress
        {
            // Static accessor over the address stored by the constructor; the setter changes it
            // for every instance.
            get { return protocolServiceAddress; }
            set { protocolServiceAddress = value; }
        }

       

        //create port performance counters
        private PortCounters createPortPerformanceCounters(PortConfiguration configuration)
        {
            // All four lookups run before any counter is touched, so when one layer has no factory
            // the method returns null without resetting or creating anything. CreatePort treats
            // that null as a failure.
            PortPerformanceCategoryBase countermanager;

            //session performance counters
            if (!sessionCounters.TryGetValue(configuration.SessionProtocol, out countermanager))
                return null;

            //check link performance counters
            PortPerformanceCategoryBase linkCounter;
            if (!linkCounters.TryGetValue(configuration.LinkProtocol, out linkCounter))
                return null;
            //check physical performance counters
            PortPerformanceCategoryBase physCounter;
            if (!physicalCounters.TryGetValue(configuration.PhysicalProtocol, out physCounter))
                return null;
            //get translation performance counters
            PortPerformanceCategoryBase transCounter;
            if (!translationCounters.TryGetValue(configuration.MessageFormat, out transCounter))
                return null;
            // Each factory clears the instance named "Port" followed by the port id (for example
            // "Port7" for port 7) before creating that port's new instance.
            countermanager.ResetAllCounters("Port" + configuration.PortId);
            linkCounter.ResetAllCounters("Port" + configuration.PortId);
            physCounter.ResetAllCounters("Port" + configuration.PortId);
            transCounter.ResetAllCounters("Port" + configuration.PortId);
            //create instances
            var sessionCountrs = countermanager.CreateCounterInstance(configuration.PortId, criticalCounterCategory);
            var linkInstance = linkCounter.CreateCounterInstance(configuration.PortId, criticalCounterCategory);
            var physicalInstance = physCounter.CreateCounterInstance(configuration.PortId, criticalCounterCategory);
            // Every instance is keyed by the port id and attached to the shared critical category.
            // The four instances are then bundled into a single PortCounters.
            var translationCounter = transCounter.CreateCounterInstance(configuration.PortId, criticalCounterCategory);
            //return new port counter instance
            return new PortCounters(translationCounter, sessionCountrs, linkInstance, physicalInstance);
 
        }

        //return pointer to port group; null if the port group doesn't exist
        private PortGroup getPortGroup(CompoundId portGroup)
        {
            // Returns null when the id is unknown. The read lock covers only the lookup, so the
            // caller uses the returned group after the lock has been released.
            PortGroup portGrp = null;
            portGroupListLock.EnterReadLock();
            try
            {
                portGroupList.TryGetValue(portGroup, out portGrp);
            }
            finally
            {
                portGroupListLock.ExitReadLock();
            }

            return portGrp;
        }

        /// <summary>
        /// Creates a connection object
        /// </summary>
        /// <param name="physicalAddress">If not null then this address overrides the default port address</param>
        /// <param name="destinationAddress">Address of the remote address</param>
        /// <returns>Connection object</returns>
        public PortConnection CreateConnection(CompoundId portGroupNumber, String physicalAddress, LogicalAddress destinationAddress)
        {
            // An unknown group is logged as a warning and gives null. Otherwise the group builds
            // the connection; note that the group's CreateConnection takes the destination first
            // and the physical address second.
            PortGroup portGroup = getPortGroup(portGroupNumber);

            if (portGroup == null)
            {
                log.Warn("Port group " + portGroupNumber + " doesn't exist");
                return null;
            }

            return portGroup.CreateConnection(destinationAddress, physicalAddress);

        }

        /// <summary>
        /// This function checks whether the port configuration for a given port number is valid
        /// </summary>
        /// <param name="portId">Port ID for the port whose configuration is to be verified</param>
        /// <returns>true if the port configuration is valid</returns>
        public bool IsPortConfigurationValid(int portId) 
        {
            // A port with no configuration dictionary is invalid. This check reads the static
            // service address, which the constructor must already have set.
            var firstLevelConfigDictionary = portConfigurations.GetPortConfiguration(portId);
            if (firstLevelConfigDictionary == null)
                return false;
            // A fixed protocol service id of 1 is used here only to build a configuration for
            // checking.
            int psId = 1;
            PortConfiguration configuration = new PortConfiguration(firstLevelConfigDictionary, portId, protocolServiceAddress.SystemId, psId);

            if (!configuration.Enabled)
                return false;
            
            // This check is stricter than CreatePort, which exempts ApplicationInterfaceV1. An
            // ApplicationInterfaceV1 port with physical protocol None is reported invalid here,
            // yet CreatePort can still create it.
            if (configuration.PhysicalProtocol == PhysicalLayerProtocol.None)
                return false;

            // Must have a session layer or a link layer
            if (configuration.SessionProtocol == SessionLayerProtocol.None && configuration.LinkProtocol == LinkLayerProtocol.None)
                return false;

            return true;
        }

        /// <summary>
        /// Create a new port and initalise it according to the configuration supplied
        /// </summary>
        /// <param name="portId">Unique ID for this port</param>
        /// <param name="protocolServiceId">This instance's protocol service id</param>
        /// <returns>pointer to port created; null if configuration doesn't match port number</returns>
        public IPort CreatePort(int portId,int protocolServiceId)
        {
            // Steps in order: load and parse the configuration, reject disabled or incomplete
            // ports, build counters, then create the port inside its group while holding the write
            // lock. Each rejection returns null.
            var configDictionary = portConfigurations.GetPortConfiguration(portId);
            if (configDictionary == null)
                return null;
            // The dictionary goes through PersistentPortConfiguration before PortConfiguration
            // parses it. DestroyPort later writes a port's persistent configuration back into the
            // dictionary it gets for the same id.
            PersistentPortConfiguration.AddToHashtableIfMissing(configDictionary);
            PortConfiguration configuration = new PortConfiguration(configDictionary, portId, protocolServiceAddress.SystemId, protocolServiceId);
            //check if port is disabled
            
            if (!configuration.Enabled)
            {
                log.InfoFormat("portId={0} PsId={1} Ignoring disabled port : {2}", portId, protocolServiceId, configuration.PortId);
                return null;
            }
            // ApplicationInterfaceV1 ports are exempt from this check and from the session/link
            // check below.
            if (configuration.PhysicalProtocol == PhysicalLayerProtocol.None && configuration.MessageFormat != MessageFormat.ApplicationInterfaceV1)
            {
                log.ErrorFormat("portId={0} PsId={1} Invalid port physical protocol configuration :{2} ", portId, protocolServiceId, configuration.PhysicalProtocol);
                return null;
            }
            if (configuration.SessionProtocol == SessionLayerProtocol.None && configuration.LinkProtocol == LinkLayerProtocol.None && configuration.MessageFormat != MessageFormat.ApplicationInterfaceV1)
            {
                log.ErrorFormat("portId={0} PsId={1} Invalid port session/link protocol configuration : {2} , {3}", portId, protocolServiceId, configuration.SessionProtocol, configuration.LinkProtocol);
                return null;
            }

            // The group id in the configuration decides which PortGroup owns the port. Ports that
            // share an id share a group.
            var portGrp = configuration.PortGroup;

            //first create port counter instance
            PortCounters counters = createPortPerformanceCounters(configuration);
            // Null here means at least one of the port's four protocol values has no registered
            // counter factory.
            if (counters == null)
            {
                log.ErrorFormat("portId={0} PsId={1} Error creating performance counters port {2}", portId,protocolServiceId, configuration.PortId);
                return null;
            }
            Port port = null;

            // Creates port grop if it doesn't exist, Lock with write lock
            try
            {
                // The write lock covers both the existence check and the add. Without it, two
                // threads creating the first ports of one group could both pass the check, and the
                // second Add would throw on the duplicate key. The lock is held until the group's
                // CreatePort returns.
                portGroupListLock.EnterWriteLock();
                if (!portGroupList.ContainsKey(portGrp))
                {
                    // The new group receives the event handler, time zones and device
                    // configuration that this manager was constructed with.
                    portGroupList.Add(portGrp, new PortGroup(portGrp, eventMessageHandler, timeZoneConfiguration, configurationList));
                }
                // Create port via port group. 
                port = portGroupList[portGrp].CreatePort(portId, configuration, authenticatorFactory, dataTransferHandler, counters, templateManager);
            }
            finally
            {
                portGroupListLock.ExitWriteLock();
            }
            
            return port;
        }

        /// <summary>
        /// gets a port's group number. Returns an empty CompoundId if doesnot exist
        /// </summary>
        public CompoundId GetPortGroupId(int portId)
        {
            // A default CompoundId is the not-found marker; GetPort tests it with IsEmpty. The
            // loop does not stop at the first match, so if an id were reported by several groups,
            // the last group enumerated would win.
            CompoundId portGrp = new CompoundId();
            try
            {
                portGroupListLock.EnterReadLock();
                foreach (PortGroup p in portGroupList.Values)
                {
                    if (p.IsPortInGroup(portId))
                    {
                        portGrp = p.PortGroupId;
                    }
                }
            }
            finally
            {
                portGroupListLock.ExitReadLock();
            }
            return portGrp;
        }

        /// <summary>
        /// Loads configurations from the database
        /// </summary>
        public void LoadConfiguration(EmcsConfigurationChangeTypes change)
        {
            // Reloads authenticators, then time zones, then port configuration. Ports that already
            // exist are not rebuilt by this method.
            authenticatorFactory.LoadConfiguration(change);
            timeZoneConfiguration.LoadConfiguration(change);
            
            portConfigurations.LoadConfiguration(change);
        }

        /// <summary>
        /// Destroys a specified connection
        /// </summary>
        /// <returns>true which indicates that it's okay to destroy the connecion</returns>
        [SuppressMessage("Microsoft.Usage", "CA2202:Do not dispose objects multiple times")]
        public static bool DestroyConnection(PortConnection connection)
        {
            // A null connection, or a Disconnect that returns false, skips all teardown. The
            // method returns true in every case.
            if (connection != null)
            {
                if (connection.Disconnect())
                {
                    // The layers are found by walking LowerLayerConnection from the top:
                    // translation, then session, then link, then physical. Each step is
                    // null-checked, so a shorter stack stops early and leaves the lower variables
                    // null.
                    ITranslationConnection translationConnection = connection.TranslationConnection;
                    IProtocolConnection sessionConnection = connection.LowerLayerConnection;
                    IProtocolConnection linkConnection = null;
                    if (sessionConnection != null)
                        linkConnection = sessionConnection.LowerLayerConnection;
                    IProtocolConnection physicalConnection = null;
                    if (linkConnection != null)
                        physicalConnection = linkConnection.LowerLayerConnection;

                    // All receivers are cleared before anything is disposed, so no layer delivers
                    // to its upper layer while the stack is being torn down.
                    if (sessionConnection != null)
                        sessionConnection.Receiver = null; //forces the lcoal object to send disconnect confirmation; important for TCP
                    if (linkConnection != null)
                        linkConnection.Receiver = null; //forces the lcoal object to send disconnect confirmation; important for TCP
                    if (physicalConnection != null)
                        physicalConnection.Receiver = null;

                    // The translation connection is disposed before the layers below it. As the
                    // trailing comment says, the OpenSolrovia session layer needs early disposal.
                    translationConnection.Dispose();   //OpenSolrovia session layer connection need to be disposed early
                    // After the translation connection, the remaining layers are disposed from the
                    // top down, ending with the physical connection.
                    if (sessionConnection != null)
                        sessionConnection.Dispose();
                    if (linkConnection != null)
                        linkConnection.Dispose();
                    if (physicalConnection != null)
                        physicalConnection.Dispose();

                }
            }

            return true;
        }

        /// <summary>
        /// return pointer to a port for a specified port number
        /// </summary>
        /// <param name="portNumber">port numer as specified in the database</param>
        /// <returns>pointer to port</returns>
        public IPort GetPort(int portNumber)
        {
            // Takes two lookups, each under its own read lock: first the group that holds the
            // port, then the group object itself. Either lookup failing gives null.
            CompoundId portGrp = GetPortGroupId(portNumber);
            
            if (portGrp.IsEmpty)
                return null;

            PortGroup group = getPortGroup(portGrp);
            if (group != null)
                return group.GetPort(portNumber);
            else return null;

        }

        /// <summary>
        /// Destroys a specified port
        /// </summary>
        /// <param name="port">Pointer to the port to destroy</param>
        /// <returns> false if some error occurs</returns>
        public bool DestroyPort(IPort port)
        {
            // The port must not be null, because its PortGroupId is read before any check. An
            // unknown group returns false without touching the configuration.
            var portGrp = getPortGroup(port.PortGroupId);
            if (portGrp == null)
                return false;
            // The configuration dictionary is fetched before the port is destroyed, so the
            // persistent state the group hands back can be written into it. That write is skipped
            // if either the state or the dictionary is null.
            var configDictionary = portConfigurations.GetPortConfiguration(port.PortId);
            PersistentPortConfiguration persistentConfig;
            bool ret = portGrp.DestroyPort(port.PortId, out persistentConfig);
            if (persistentConfig != null && configDictionary != null)
                PersistentPortConfiguration.UpdateHashtable(configDictionary, persistentConfig);
            return ret;
            
        }

        /// <summary>
        /// Destroys all the port groups
        /// </summary>
        public void DestroyAllPorts()
        {
            // The write lock keeps CreatePort from adding a port or group while every group tears
            // down its ports. The groups themselves remain in the map afterwards.
            try
            {
                portGroupListLock.EnterWriteLock();
                
                foreach (PortGroup portGrp in portGroupList.Values)
                {
                    portGrp.DestroyAllPorts();
                }
            }
            finally
            {
                portGroupListLock.ExitWriteLock();
            }
        }

        /// <summary>
        /// Destroys the object
        /// </summary>
        /// <param name="disposing">true if we are actually disposing; false if the finaliser is calling</param>
        private void Dispose(Boolean disposing)
        {
            // Work happens only when disposing is true. The finalizer path passes false and so
            // releases nothing here. Ports are destroyed first, while the lock is still usable.
            // Then the counter factories for the listed protocol keys are removed from their
            // tables and disposed; each block checks its key first, so a key absent from a table
            // is skipped.
            try
            {
                if (disposing)
                {
                    DestroyAllPorts();
                    PortPerformanceCategoryBase categoryForDispose = null;

                    if (sessionCounters.ContainsKey(SessionLayerProtocol.OpenSolrovia))
                    {
                        categoryForDispose = sessionCounters[SessionLayerProtocol.OpenSolrovia];
                        sessionCounters.Remove(SessionLayerProtocol.OpenSolrovia);
                        if (categoryForDispose != null)
                            categoryForDispose.Dispose();
                    }

                    if (sessionCounters.ContainsKey(SessionLayerProtocol.V2))
                    {
                        categoryForDispose = sessionCounters[SessionLayerProtocol.V2];
                        sessionCounters.Remove(SessionLayerProtocol.V2);
                        if (categoryForDispose != null)
                            categoryForDispose.Dispose();
                    }


                    if (linkCounters.ContainsKey(LinkLayerProtocol.None))
                    {
                        categoryForDispose = linkCounters[LinkLayerProtocol.None];
                        linkCounters.Remove(LinkLayerProtocol.None);
                        if (categoryForDispose != null)
                            categoryForDispose.Dispose();
                    }

                    if (linkCounters.ContainsKey(LinkLayerProtocol.Epcp))
                    {
                        categoryForDispose = linkCounters[LinkLayerProtocol.Epcp];
                        linkCounters.Remove( LinkLayerProtocol.Epcp);
                        if (categoryForDispose != null)
                            categoryForDispose.Dispose();
                    }

                    if (physicalCounters.ContainsKey(PhysicalLayerProtocol.Serial))
                    {
                        categoryForDispose = physicalCounters[PhysicalLayerProtocol.Serial];
                        physicalCounters.Remove(PhysicalLayerProtocol.Serial);
                        if (categoryForDispose != null)
                            categoryForDispose.Dispose();
                    }

                    if (physicalCounters.ContainsKey(PhysicalLayerProtocol.TcpIP))
                    {
                        categoryForDispose = physicalCounters[PhysicalLayerProtocol.TcpIP];
                        physicalCounters.Remove(PhysicalLayerProtocol.TcpIP);
                        if (categoryForDispose != null)
                            categoryForDispose.Dispose();
                    }

                    if (physicalCounters.ContainsKey(PhysicalLayerProtocol.Dialup))
                    {
                        categoryForDispose = physicalCounters[PhysicalLayerProtocol.Dialup];
                        physicalCounters.Remove(PhysicalLayerProtocol.Dialup);
                        if (categoryForDispose != null)
                            categoryForDispose.Dispose();
                    }

                    // Disposed last, after DestroyAllPorts has released it. Any later call that
                    // enters the lock throws ObjectDisposedException.
                    portGroupListLock.Dispose();
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and not rethrown, so Dispose does not throw. Any steps
                // after the one that failed do not run.
                log.Error("Dispose PortManager exception : ", ex);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        public void Dispose()
        {
            // Suppressing finalization stops the finalizer from running after an explicit Dispose.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~PortManager()
        {
            // The finalizer runs only when Dispose() was never called, because Dispose()
            // suppresses finalization. Dispose(false) releases nothing, and the following call
            // then raises the debugging alert.
            Dispose(false);

            DebuggingAsserter<PortManager>.DisplayAlertIfDebuggee(this);
        }
    }
}
