using System;
using System.Collections.Generic;
using System.Configuration;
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
            ports.ApplyConfiguration(ReadPorts(portsFile()));
            timeZones = new SiteTimeZoneMonitor();
            busProxy = new MessageBusProxy(bus);
            busProxy.Start();
            protocolService = new ProtocolServiceDirectorStandalone(ProtocolServiceAddress, ports, timeZones, null, new DatabaseStorer(), new FileRequester(ProtocolServiceAddress), busProxy);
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

        private static string portsFile()
        {
            string file = ConfigurationManager.AppSettings["PortsFile"] ?? "Ports.xml";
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
            if (bus != null)
                bus.Dispose();
        }
    }
}
