using System;
using System.Reflection;
using System.Runtime.CompilerServices;
using Solrovia.Diagnostics;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Emcs.ProtocolService.LinkLayer;
using Solrovia.Emcs.ProtocolService.LinkLayer.DigitalReceiver;
using Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol;
using Solrovia.Emcs.ProtocolService.LinkLayer.IxneDex;
using Solrovia.Emcs.ProtocolService.LinkLayer.Redcare;
using Solrovia.Emcs.ProtocolService.PhysicalLayer;
using Solrovia.Emcs.ProtocolService.Protocol.Translation;
using Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;

namespace Solrovia.Emcs.ProtocolService.Ports
{
    /// <summary>
    /// A port: the factories of its physical, link, session and translation layers, picked from its
    /// configuration when the port is made, and the port connections built through them. Port
    /// events of the layers go to the event message handler as port event messages of the
    /// protocol service; messages and connections that no device connection takes are raised as
    /// the port's own events, with the port connection as sender.
    /// </summary>
    internal abstract class Port : IPort
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private readonly IMessageReceiver eventMessageHandler;

        /// <summary>
        /// The port connection of each translation connection this port made; an entry goes with
        /// its translation connection.
        /// </summary>
        private readonly ConditionalWeakTable<ITranslationConnection, PortConnection> portConnections = new ConditionalWeakTable<ITranslationConnection, PortConnection>();

        private bool isOnline;

        /// <param name="permanent">True for a port that keeps one connection to its device (it dials
        /// out on TCP/IP); false for a port of transient connections (it listens on TCP/IP).</param>
        protected Port(int portId, PortConfiguration configuration, bool permanent, PortCounters portCounters, IAuthenticatorFactory authenticatorFactory, IDataTransferHandler dataTransferHandler,
            ISiteTimeZones timeZoneConfiguration, IDeviceConfigurationList configurationList, IMessageReceiver eventMessageHandler, IOpenSolroviaTemplateManager templateManager)
        {
            if (configuration == null) throw new ArgumentNullException("configuration");
            if (portCounters == null) throw new ArgumentNullException("portCounters");

            this.PortId = portId;
            this.Configuration = configuration;
            this.eventMessageHandler = eventMessageHandler;

            // A layer whose factory can't be made leaves it null: Open then logs and opens nothing.
            try
            {
                this.PhysicalFactory = createPhysicalFactory(configuration, permanent, portCounters.PhysicalCounters);
                this.LinkFactory = createLinkFactory(configuration, permanent, portCounters.LinkCounters);
                this.SessionFactory = createSessionFactory(configuration, portCounters.SessionCounters, authenticatorFactory, dataTransferHandler, timeZoneConfiguration);
                this.TranslationFactory = createTranslationFactory(configuration, portCounters.TranslationCounters, timeZoneConfiguration, configurationList, templateManager);
            }
            catch (Exception ex)
            {
                log.Error("Port " + portId + " : layer factory failed : ", ex);
            }
        }

        public PortConfiguration Configuration { get; private set; }

        public int PortId { get; private set; }

        public CompoundId PortGroupId
        {
            get { return Configuration.PortGroup; }
        }

        public LogicalAddress PermanentAddress
        {
            get { return Configuration.PermanentAddress; }
        }

        /// <summary>
        /// True from Open to Close, except while the last port, link or line event reported a fault.
        /// </summary>
        public bool IsOnline
        {
            get { return IsOpen && isOnline; }
        }

        /// <summary>
        /// Whether connections may be made on the port (a permanent port in standby is not active).
        /// </summary>
        public virtual bool IsActive
        {
            get { return true; }
        }

        public bool IsOpen { get; private set; }

        public abstract FlowControlState FlowControlStatus { get; set; }

        /// <summary>
        /// Flow control reaches the layers of an open port only.
        /// </summary>
        protected bool CanSetFlowControlState
        {
            get { return IsOpen; }
        }

        protected IPhysicalConnectionFactory PhysicalFactory { get; private set; }

        protected IProtocolConnectionFactory LinkFactory { get; private set; }

        protected IProtocolConnectionFactory SessionFactory { get; private set; }

        protected ITranslationConnectionFactory TranslationFactory { get; private set; }

        public event EventHandler<UnhandledMessageEventArgs> OnIncomingUnhandledMessage;

        public event EventHandler<UnhandledConnectionEventArgs> OnIncomingConnection;

        public abstract event EventHandler<EventArgs> OnDataLinkFailed;

        public virtual void Open()
        {
            IsOpen = true;
            isOnline = true;
        }

        public virtual void Close()
        {
            IsOpen = false;
        }

        /// <summary>
        /// Closes the port and hands back the state that outlives it.
        /// </summary>
        public virtual void Close(out PersistentPortConfiguration persistentPortConfiguration)
        {
            Close();
            persistentPortConfiguration = Configuration.PersistentConfiguration;
        }

        public abstract PortConnection CreateConnection(string physicalAddress);

        /// <summary>
        /// Wraps a translation connection of this port in a port connection that takes the port's
        /// command and event settings and reports the port events of its layers. Null while the
        /// port is closed.
        /// </summary>
        protected virtual PortConnection CreateConnection(ITranslationConnection connection)
        {
            if (!IsOpen || connection == null)
                return null;

            var portConnection = new PortConnection(connection, PortId, PortGroupId)
            {
                AllowSendCommands = Configuration.AllowSendCommands,
                AllowReceiveEvents = Configuration.AllowReceiveEvents
            };
            portConnection.OnPortEvent += translationConnection_OnPortEvent;
            portConnections.Remove(connection);
            portConnections.Add(connection, portConnection);
            return portConnection;
        }

        protected abstract void translationConnection_OnPortEvent(object sender, PortEventArgs e);

        protected void RegisterToReceiveUnhandledMessages(ITranslationConnection connection)
        {
            if (connection == null)
                return;
            connection.OnMessageReceivedUnhandled += connection_OnMessageReceivedUnhandled;
            connection.OnConnectionReceivedUnhandled += connection_OnConnectionReceivedUnhandled;
        }

        protected void UnregisterToReceiveUnhandledMessages(PortConnection connection)
        {
            if (connection == null)
                return;
            connection.OnMessageReceivedUnhandled -= connection_OnMessageReceivedUnhandled;
            connection.OnConnectionReceivedUnhandled -= connection_OnConnectionReceivedUnhandled;
            connection.OnPortEvent -= translationConnection_OnPortEvent;
        }

        private object portConnectionOf(object sender)
        {
            PortConnection portConnection;
            var connection = sender as ITranslationConnection;
            if (connection != null && portConnections.TryGetValue(connection, out portConnection))
                return portConnection;
            return sender;
        }

        private void connection_OnMessageReceivedUnhandled(object sender, UnhandledMessageEventArgs e)
        {
            var handler = OnIncomingUnhandledMessage;
            if (handler != null)
                handler(portConnectionOf(sender), e);
        }

        /// <summary>
        /// A connection of a session or link also tells the port connection the protocol it runs.
        /// </summary>
        private void connection_OnConnectionReceivedUnhandled(object sender, UnhandledConnectionEventArgs e)
        {
            object connection = portConnectionOf(sender);
            var portConnection = connection as PortConnection;
            if (portConnection != null && e.Data.IsConnected && e.Data.ProtocolType != ControllerProtocolType.Unknown)
                portConnection.Protocol = e.Data.ProtocolType;

            var handler = OnIncomingConnection;
            if (handler != null)
                handler(connection, e);
        }

        /// <summary>
        /// Reports a port event as a port event message of the protocol service (object: this
        /// port) to the event message handler. Line, link, start and offline events also set
        /// whether the port is online: restored is online.
        /// </summary>
        protected void GeneratePortEvent(ConnectionEventType eventType, bool restore)
        {
            PortEventType portEventType;
            switch (eventType)
            {
                case ConnectionEventType.Offline:
                    portEventType = PortEventType.Offline;
                    isOnline = restore;
                    break;
                case ConnectionEventType.LinkFail:
                    portEventType = PortEventType.LinkFail;
                    isOnline = restore;
                    break;
                case ConnectionEventType.CommunicationLineFail:
                    portEventType = PortEventType.PortFailed;
                    isOnline = restore;
                    break;
                case ConnectionEventType.StartFail:
                    portEventType = PortEventType.StartFail;
                    isOnline = restore;
                    break;
                case ConnectionEventType.Standby:
                    portEventType = PortEventType.Standby;
                    break;
                case ConnectionEventType.RemoteXoff:
                    portEventType = PortEventType.RemoteXoff;
                    break;
                case ConnectionEventType.SoftwareReset:
                    portEventType = PortEventType.SoftwareReset;
                    break;
                default:
                    return;
            }

            LogicalAddress service = PortManager.ProtocolServiceAddress;
            if (eventMessageHandler == null || service == null)
                return;

            try
            {
                var portAddress = new LogicalAddress(service.SystemId, service.NodeType, service.NodeId, OpenAlveVikType.Port, (ushort)PortId);
                var message = new PortEventMessage(portAddress, service, DateTime.UtcNow, (uint)PortId, null, null, CauseType.None, null,
                    portEventType, restore, MessageFormat.None, null);
                eventMessageHandler.Receive(new IncomingMessage(message), false);
            }
            catch (Exception ex)
            {
                log.Error("Port " + PortId + " : port event not sent : ", ex);
            }
        }

        private static IPhysicalConnectionFactory createPhysicalFactory(PortConfiguration configuration, bool permanent, IPortPerformanceCounters counters)
        {
            switch (configuration.PhysicalProtocol)
            {
                case PhysicalLayerProtocol.None:
                    // Ports without a line (application interfaces) get connections that go nowhere.
                    return new DeadEndPhysicalConnectionFactory(counters);
                case PhysicalLayerProtocol.Serial:
                    return new SerialManager(counters);
                case PhysicalLayerProtocol.TcpIP:
                    return new TcpIPManager(counters, configuration.PhysicalConfiguration, !permanent);
                case PhysicalLayerProtocol.TcpIPListener:
                    return new TcpIPManager(counters, configuration.PhysicalConfiguration, true);
                case PhysicalLayerProtocol.Dialup:
                    return new DialupManager(counters, configuration.PhysicalConfiguration);
                case PhysicalLayerProtocol.UnitTest:
                    return new UnitTestConnectionManager(counters);
                default:
                    return null;
            }
        }

        private static IProtocolConnectionFactory createLinkFactory(PortConfiguration configuration, bool permanent, IPortPerformanceCounters counters)
        {
            switch (configuration.LinkProtocol)
            {
                case LinkLayerProtocol.None:
                    return new TransparentConnectionManager(counters);
                case LinkLayerProtocol.Epcp:
                    // EPCP over TCP/IP travels in SerialOverIP frames (the configuration says so);
                    // the listening end is the SerialOverIP server.
                    if (configuration.LinkConfiguration is SerialOverIPConfiguration<EpcpConfiguration>)
                        return new SerialOverIPConnectionManager<EpcpConfiguration>(counters, new EpcpConnectionManager(counters), !permanent);
                    return new EpcpConnectionManager(counters);
                case LinkLayerProtocol.DigitalReceiver:
                    return new DigitalReceiverProtocolManager(counters);
                case LinkLayerProtocol.Redcare:
                    return new RedcareProtocolManager(counters);
                case LinkLayerProtocol.IxneDex:
                    return new IxneDexProtocolManager(counters);
                default:
                    return null;
            }
        }

        private static IProtocolConnectionFactory createSessionFactory(PortConfiguration configuration, IPortPerformanceCounters counters, IAuthenticatorFactory authenticatorFactory,
            IDataTransferHandler dataTransferHandler, ISiteTimeZones timeZoneConfiguration)
        {
            switch (configuration.SessionProtocol)
            {
                case SessionLayerProtocol.None:
                    return new TransparentConnectionManager(counters);
                case SessionLayerProtocol.OpenSolrovia:
                    var zendenex = configuration.MessageFormatConfiguration as ZendenexConfiguration;
                    return new OpenSolroviaConnectionManager(PortManager.ProtocolServiceAddress, counters, configuration.SessionConfiguration,
                        zendenex == null ? 0 : zendenex.ControllerOffset, authenticatorFactory, dataTransferHandler, timeZoneConfiguration);
                default:
                    return null;
            }
        }

        private static ITranslationConnectionFactory createTranslationFactory(PortConfiguration configuration, IPortPerformanceCounters counters, ISiteTimeZones timeZoneConfiguration,
            IDeviceConfigurationList configurationList, IOpenSolroviaTemplateManager templateManager)
        {
            IConfiguration formatConfiguration = configuration.MessageFormatConfiguration;
            switch (configuration.MessageFormat)
            {
                case MessageFormat.Zendenex:
                    // OpenSolrovia controllers send legacy or ASN.1 data: the format is picked per
                    // controller.
                    if (configuration.SessionProtocol == SessionLayerProtocol.OpenSolrovia)
                        return new SolroviaTranslatorConnectionFactory(formatConfiguration, timeZoneConfiguration, configurationList, configuration.BaseStationAddress, counters);
                    return new ZendenexConnectionFactory(formatConfiguration, timeZoneConfiguration, configuration.BaseStationAddress, counters);
                case MessageFormat.Asn1:
                    return new Asn1ConnectionFactory(counters);
                case MessageFormat.DigitalReceiver:
                    return new DigitalReceiverConnectionFactory(formatConfiguration, configuration.PermanentAddress, counters, templateManager);
                case MessageFormat.Redcare:
                    return new RedcareConnectionFactory(formatConfiguration, configuration.PermanentAddress, counters, templateManager);
                case MessageFormat.IxneDex:
                    return new IxneDexConnectionFactory(formatConfiguration, timeZoneConfiguration, configuration.PermanentAddress, counters, templateManager);
                case MessageFormat.ApplicationInterfaceV1:
                    return new ApplicationInterfaceConnectionFactory(formatConfiguration, counters);
                default:
                    return null;
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Disposes the layer factories, the translation layer's first.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            IDisposable[] factories = { TranslationFactory, SessionFactory, LinkFactory, PhysicalFactory };
            foreach (IDisposable factory in factories)
            {
                try
                {
                    if (factory != null)
                        factory.Dispose();
                }
                catch (Exception ex)
                {
                    log.Error("Port " + PortId + " : layer factory dispose failed : ", ex);
                }
            }
        }
    }
}
