using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Solrovia.Diagnostics;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.MessageBus.Wcf;
using Solrovia.Server.ActiveActive;
using Solrovia.WcfLib;
using MessageLogDatabase;
using Solrovia.Emcs.MessageLogger;
using Solrovia.Emcs.ProtocolService;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.ConfigurationRequest;
using Solrovia.Emcs.ProtocolService.SessionLayer.Authentication;
using Solrovia.Emcs.RulesEngine;
using Solrovia.Emcs.RulesEngine.Rules;
using Solrovia.Management;
using Solrovia.Messaging;
using Solrovia.Server.Configuration;

namespace Solrovia.Server.Host
{
    /// <summary>
    /// What the server service runs in one process: the message bus (with its management service,
    /// which checks the licence), the protocol service of this component id on the ports of its port
    /// file, and the rules engine subscribed to the bus.
    /// </summary>
    public sealed class ServerHost : IDisposable
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        private ISqlLogger messageLogger;
        private EventServiceImplementer bus;
        private ManagementService management;
        private MessageBusPingComponent ping;
        private WcfHost<IServerPing> pingHost;
        private WcfObserverHost observerHost;
        private MessageBusProxy busProxy;
        private PortConfigurationListMonitor ports;
        private SiteTimeZoneMonitor timeZones;
        private DeviceConfigurationListMonitor devices;
        private ControllerSecurityMonitor security;
        private ControllerBlacklistMonitor blacklist;
        private AuthenticatorFactory authenticators;
        private ProtocolServiceDirectorStandalone protocolService;
        private RulesEngineService rulesEngine;

        /// <summary>Gets the bus address of the protocol service.</summary>
        public LogicalAddress ProtocolServiceAddress { get; private set; }

        /// <summary>Gets the message bus of this process.</summary>
        public EventServiceImplementer Bus
        {
            get { return bus; }
        }

        public void Start()
        {
            ProtocolServiceAddress = new LogicalAddress(ComponentIdentification.Current.SystemId, NodeType.ProtocolService, ComponentIdentification.Current.ComponentId);

            // SQL Server, which the message logger writes to, does not run here: the log is kept in memory.
            messageLogger = new InMemoryMessageLog(WcfSection.Current.Server.Address + ":" + WcfSection.Current.Server.Port);
            messageLogger.Start();
            bus = new EventServiceImplementer(messageLogger);
            bus.Start();
            management = new ManagementService(bus);
            // The bus's ping service and observer endpoint, through which components of other
            // processes follow, subscribe to and publish on it.
            ping = new MessageBusPingComponent(bus, 60000);
            pingHost = new WcfHost<IServerPing>(WcfSection.Current.Server.Address, WcfSection.Current.Server.Port, ping, false, true);
            observerHost = new WcfObserverHost(WcfSection.Current.Server.Address, WcfSection.Current.Server.Port, bus, ping);

            ports = new PortConfigurationListMonitor();
            ports.ApplyConfiguration(ReadPorts(settingFile("PortsFile", "Ports.xml")));
            timeZones = new SiteTimeZoneMonitor();
            // The controllers' known-device, security and blacklist tables, handed to the
            // protocol service in its authenticator factory. Its session-layer events go to no
            // message receiver: the director keeps its inbound processor to itself.
            devices = new DeviceConfigurationListMonitor();
            security = new ControllerSecurityMonitor();
            blacklist = new ControllerBlacklistMonitor();
            ReadControllers(settingFile("ControllersFile", "Controllers.xml"), devices, security, blacklist);
            authenticators = new AuthenticatorFactory(null, security, blacklist, devices, AuthenticationSection.DefaultSettings);
            busProxy = new MessageBusProxy(bus);
            busProxy.Start();
            var dataTransfer = new DataTransferHandlers(new FileRequester(ProtocolServiceAddress), new StatusTransferHandler(ProtocolServiceAddress));
            protocolService = new ProtocolServiceDirectorStandalone(ProtocolServiceAddress, ports, timeZones, authenticators, new DatabaseStorer(), dataTransfer, busProxy);
            protocolService.StartProcessing();
            log.Info("Protocol service " + ProtocolServiceAddress + " started with ports " + string.Join(", ", ports.PortIdList));

            var deviceMonitor = new DeviceStatusMonitorRule(RulesEngineBase.RulesEngineAddress);
            var rules = new List<IRule>
            {
                deviceMonitor,
                new ActivePublisherRule(RulesEngineBase.RulesEngineAddress, deviceMonitor, 30000),
                new BaseStationTimeSetRule(RulesEngineBase.RulesEngineAddress),
                new IxneDexTimeSetRule(RulesEngineBase.RulesEngineAddress),
                new ProtocolServiceOfflineRule(RulesEngineBase.RulesEngineAddress),
            };
            rulesEngine = new RulesEngineService(bus, rules, new[] { ProtocolServiceAddress });
            rulesEngine.Start();
            log.Info("Rules engine started");
        }

        public void Stop()
        {
            if (rulesEngine != null)
                rulesEngine.Stop();
            if (protocolService != null)
                protocolService.StopProcessing();
            if (busProxy != null)
                busProxy.Stop();
            if (bus != null)
                bus.Stop();
        }

        private static string settingFile(string key, string defaultName)
        {
            string file = ConfigurationManager.AppSettings[key] ?? defaultName;
            return Path.IsPathRooted(file) ? file : Path.Combine(Path.GetDirectoryName(typeof(ServerHost).Assembly.Location), file);
        }

        /// <summary>
        /// Reads the port file: one property a row (PortNumber, PortGroup, PropertyName, PropertyValue);
        /// the first value of a property counts.
        /// </summary>
        public static PortConfigurationList ReadPorts(string file)
        {
            var list = new PortConfigurationList();
            foreach (XElement row in XDocument.Load(file).Root.Elements("Port"))
            {
                int portNumber = (int)row.Attribute("PortNumber");
                ConfigurationDictionary port;
                if (!list.ConfigurationList.TryGetValue(portNumber, out port))
                {
                    port = new ConfigurationDictionary();
                    port.Add("PortGroup", new CompoundId((string)row.Attribute("PortGroup") ?? "0.0"));
                    list.ConfigurationList.Add(portNumber, port);
                }
                string name = (string)row.Attribute("PropertyName");
                if (!port.ContainsKey(name))
                    port.Add(name, (string)row.Attribute("PropertyValue"));
            }
            return list;
        }

        /// <summary>
        /// Reads the controller file into the monitors: its Controller rows as the known-device and
        /// controller security tables, its Blacklisted rows as the blacklist table.
        /// </summary>
        public static void ReadControllers(string file, DeviceConfigurationListMonitor devices, ControllerSecurityMonitor security, ControllerBlacklistMonitor blacklist)
        {
            XDocument document = XDocument.Load(file);
            DataTable controllers = readTable(document, "Controller", new DataColumn("SiteNumber", typeof(long)), new DataColumn("LogicalId", typeof(int)),
                new DataColumn("SerialNumber"), new DataColumn("ControllerType", typeof(int)), new DataColumn("EncryptedPassword"),
                new DataColumn("EncryptedMasterKey"), new DataColumn("IsCommissioned", typeof(bool)));
            DeviceConfigurationListDatabase.UpdateData(controllers, ProtocolServiceConfigurationMonitor.Current.AllowUnknownDeviceConnection, devices);
            ControllerSecurityDatabase.UpdateData(controllers, security);

            var list = new ControllerBlacklist();
            foreach (DataRow row in readTable(document, "Blacklisted", new DataColumn("PhysicalId", typeof(int)), new DataColumn("SerialNumber"), new DataColumn("IpAddress")).Rows)
                list.Blacklist.Add(new BlacklistEntry { SiteId = row["PhysicalId"] as int?, SerialNumber = row["SerialNumber"] as string, IPAddress = row["IpAddress"] as string });
            blacklist.ApplyConfiguration(list);
        }

        /// <summary>The rows of the element, one column an attribute (a missing attribute is null).</summary>
        private static DataTable readTable(XDocument document, string element, params DataColumn[] columns)
        {
            var table = new DataTable(element) { Locale = CultureInfo.InvariantCulture };
            table.Columns.AddRange(columns);
            foreach (XElement row in document.Root.Elements(element))
                table.Rows.Add(columns.Select(c => row.Attribute(c.ColumnName) == null ? DBNull.Value
                    : Convert.ChangeType(row.Attribute(c.ColumnName).Value, c.DataType, CultureInfo.InvariantCulture)).ToArray());
            return table;
        }

        public void Dispose()
        {
            if (rulesEngine != null)
                rulesEngine.Dispose();
            if (protocolService != null)
                protocolService.Dispose();
            if (busProxy != null)
                busProxy.Dispose();
            if (observerHost != null)
                observerHost.Dispose();
            if (pingHost != null)
                pingHost.Dispose();
            if (management != null)
                management.Dispose();
            if (ports != null)
                ports.Dispose();
            if (timeZones != null)
                timeZones.Dispose();
            if (authenticators != null)
                authenticators.Dispose();
            if (devices != null)
                devices.Dispose();
            if (security != null)
                security.Dispose();
            if (blacklist != null)
                blacklist.Dispose();
            if (bus != null)
                bus.Dispose();
        }
    }

    /// <summary>
    /// The protocol service's data transfers: a controller's uploads (its status files) go to the
    /// status transfer handler, its download requests to the file requester.
    /// </summary>
    internal sealed class DataTransferHandlers : IDataTransferHandler
    {
        private readonly IDataTransferHandler downloads;
        private readonly IDataTransferHandler uploads;

        public DataTransferHandlers(IDataTransferHandler downloads, IDataTransferHandler uploads)
        {
            this.downloads = downloads;
            this.uploads = uploads;
        }

        public Stream RequestData(string identifier, LogicalAddress remoteAddress) { return downloads.RequestData(identifier, remoteAddress); }

        public Message PostData(string identifier, LogicalAddress remoteAddress, Stream data) { return uploads.PostData(identifier, remoteAddress, data); }

        public void RemoveData(string identifier, LogicalAddress remoteAddress) { downloads.RemoveData(identifier, remoteAddress); }
    }
}
