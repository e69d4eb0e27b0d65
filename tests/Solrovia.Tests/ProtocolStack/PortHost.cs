using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.LinkLayer;
using Solrovia.Emcs.ProtocolService.LinkLayer.EpcpProtocol;
using Solrovia.Emcs.ProtocolService.PhysicalLayer;
using Solrovia.Emcs.ProtocolService.Ports;
using Solrovia.Messaging;

namespace Solrovia.Tests
{
    /// <summary>
    /// What the protocol service hands its port manager: the port settings (from the
    /// configuration manager in the server), the sink of port events, and a device manager's
    /// handling of what no device connection takes (it marks the data processed).
    /// </summary>
    internal sealed class TestPortHost : IPortConfigurationList, IMessageReceiver, IDataTransferHandler
    {
        public readonly PortConfigurationList Ports = new PortConfigurationList();
        public readonly BlockingCollection<Message> PortEvents = new BlockingCollection<Message>();
        public readonly BlockingCollection<Tuple<object, Message>> Unhandled = new BlockingCollection<Tuple<object, Message>>();
        public readonly BlockingCollection<Tuple<object, ConnectData>> Connections = new BlockingCollection<Tuple<object, ConnectData>>();
        public readonly PortManager Manager;

        public TestPortHost()
        {
            Manager = new PortManager(TestSessionPort.Service, this, new SiteTimeZoneMonitor(), new TestDeviceHost(), null, this, this, null, null);
        }

        public static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        public static string Template(string name)
        {
            return File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(TestPortHost).Assembly.Location), "templates", name));
        }

        public IPort Open(int portId, ConfigurationDictionary settings)
        {
            Ports.ConfigurationList[portId] = settings;
            IPort port = Manager.CreatePort(portId, 1);
            if (port != null)
            {
                port.OnIncomingUnhandledMessage += (sender, e) => { e.MarkDataProcessed(); Unhandled.Add(Tuple.Create(sender, e.UnhandledMessage.Message)); };
                port.OnIncomingConnection += (sender, e) => Connections.Add(Tuple.Create(sender, e.Data));
            }
            return port;
        }

        public ConfigurationDictionary GetPortConfiguration(int portId) { return Ports.GetPortConfiguration(portId); }
        public ConfigurationDictionary GetRemotePortConfiguration(long serverId, int portId) { return Ports.GetRemotePortConfiguration(serverId, portId); }
        public int NumberOfPorts { get { return Ports.NumberOfPorts; } }
        public event EventHandler<PortConfigurationEventArgs> OnPortDataUpdated { add { } remove { } }
        public event EventHandler OnSubscriptionCheckRequired { add { } remove { } }
        public ICollection<int> PortIdList { get { return Ports.PortIdList; } }
        public IDictionary<long, IList<int>> RemotePortIdList { get { return Ports.RemotePortIdList; } }
        public void LoadConfiguration(EmcsConfigurationChangeTypes change) { }
        public void Dispose() { Manager.Dispose(); }

        public bool Receive(IncomingMessage message, bool morePending) { PortEvents.Add(message.Message); return true; }
        public event EventHandler<CriticalQueueEventArgs> CriticalQueueStatus { add { } remove { } }
        public bool CriticalQueueFull { get { return false; } }

        public Stream RequestData(string identifier, LogicalAddress remoteAddress) { return null; }
        public Message PostData(string identifier, LogicalAddress remoteAddress, Stream data) { return null; }
        public void RemoveData(string identifier, LogicalAddress remoteAddress) { }
    }

    /// <summary>
    /// A Zendenex panel that dials the port: TCP client, SerialOverIP (client end) and EPCP, as
    /// the port's own link layers are.
    /// </summary>
    internal sealed class TestPanel : IDataReceiver, IDisposable
    {
        public readonly EpcpConnection Link;
        public readonly BlockingCollection<byte[]> Received = new BlockingCollection<byte[]>();
        private readonly IProtocolConnection physical;

        public TestPanel(int portNumber)
        {
            var counters = new PortPerformanceCategory(7);
            physical = new TcpIPManager(counters, new TcpIPConfiguration(new Dictionary<string, object>()), false).CreateConnection("127.0.0.1:" + portNumber, null);
            var serialOverIP = new SerialOverIPConnection<EpcpConfiguration>(physical, new SerialOverIPConfiguration<EpcpConfiguration>(), counters, false);
            Link = new EpcpConnection(serialOverIP, new EpcpConfiguration { ResponseTimeout = 300 }, counters);
            Link.Receiver = this;
            Link.Connect();
            var end = DateTime.UtcNow.AddSeconds(15);
            while (!Link.IsClearToSend && DateTime.UtcNow < end)
                Thread.Sleep(20);
        }

        public bool ReceiveData(IProtocolMessage message, bool morePending) { Received.Add(message.GetByteData()); return true; }
        public void ClearToSend() { }
        public void Connected(ConnectData data) { }
        public void Disconnected() { }
        public void GeneratePortEvent(ConnectionEventType eventType, bool restore) { }
        public void DelayedSendFailed(byte[] data) { }

        public void Dispose()
        {
            Link.Dispose();
            physical.Dispose();
        }
    }
}
