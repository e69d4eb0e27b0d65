using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using Solrovia.Emcs.Configuration;
using Solrovia.Emcs.ConfigurationContracts;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Contracts;
using Solrovia.Emcs.ProtocolService.LinkLayer;
using Solrovia.Emcs.ProtocolService.PhysicalLayer;
using Solrovia.Emcs.ProtocolService.SessionLayer.Authentication;
using Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia;
using Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.Command;
using Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.DataTransfer;
using Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia.EventProtocol;
using Solrovia.Messaging;
using Solrovia.Messaging.Enums;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Tests
{
    /// <summary>
    /// Collects what a layer hands up: connections and data (stands where the translation layer or
    /// the controller's application would be).
    /// </summary>
    internal sealed class RecordingReceiver : IDataReceiver
    {
        public readonly BlockingCollection<ConnectData> Connects = new BlockingCollection<ConnectData>();
        public readonly BlockingCollection<IProtocolMessage> Data = new BlockingCollection<IProtocolMessage>();
        /// <summary>
        /// The next connection of a session (not the link coming up), or an empty one.
        /// </summary>
        public ConnectData SessionConnect(int milliseconds = 10000)
        {
            ConnectData data;
            while (Connects.TryTake(out data, milliseconds))
                if (!data.IsPhysicalLayerConnect)
                    return data;
            return new ConnectData();
        }

        public void ClearToSend() { }
        public void Connected(ConnectData data) { Connects.Add(data); }
        public void Disconnected() { }
        public void GeneratePortEvent(ConnectionEventType eventType, bool restore) { }
        public void DelayedSendFailed(byte[] data) { }
        public bool ReceiveData(IProtocolMessage message, bool morePending) { Data.Add(message); return true; }
    }

    /// <summary>
    /// The host's device list (from the message bus in the server) and its message sink.
    /// </summary>
    internal sealed class TestDeviceHost : IDeviceConfigurationList, IIncomingMessageProcessor
    {
        public readonly BlockingCollection<Message> Messages = new BlockingCollection<Message>();
        public bool IsDeviceKnown(LogicalAddress deviceAddress, string serialNumber) { return deviceAddress.Equals(TestSessionPort.Controller); }
        public ControllerType GetControllerType(LogicalAddress deviceAddress) { return ControllerType.Unknown; }
        public bool AllowUnknownDeviceConnection { get { return false; } }
        public event EventHandler<ConfigurationListChangeArgs> OnDelete { add { } remove { } }
        public void LoadConfiguration(EmcsConfigurationChangeTypes change) { }
        public void Dispose() { }
        public bool Receive(IncomingMessage message, bool morePending) { Messages.Add(message.Message); return true; }
        public event EventHandler<CriticalQueueEventArgs> CriticalQueueStatus { add { } remove { } }
        public bool CriticalQueueFull { get { return false; } }
        public void ReceiveCommandSequence(ICollection<IMessageBusMessage> commandList) { }
    }

    /// <summary>
    /// A TCP listener port on 127.0.0.1 with the SerialOverIP link and the OpenSolrovia session on
    /// top, put together the way a port stacks its layer factories.
    /// </summary>
    internal sealed class TestSessionPort : IDisposable
    {
        public static readonly LogicalAddress Service = new LogicalAddress(3, NodeType.ProtocolService, 1);
        public static readonly LogicalAddress Controller = new LogicalAddress(3, NodeType.Site, 12, OpenAlveVikType.Controller, 1);
        public static readonly byte[] Password = Encoding.Unicode.GetBytes("panel12");
        public static readonly ControllerSecurityData Secrets = new ControllerSecurityData(new Dictionary<LogicalAddress, ControllerSecurityInfo>
        {
            { Controller, new ControllerSecurityInfo(Password, null, ControllerAuthenticationMode.Untrusted) }
        });

        public readonly IPortPerformanceCounters Counters = new PortPerformanceCategory(1);
        public readonly RecordingReceiver Upper = new RecordingReceiver();
        public readonly TestDeviceHost Host = new TestDeviceHost();
        public readonly int PortNumber;
        public IProtocolConnection Top;
        private readonly TcpIPManager physical;
        private readonly OpenSolroviaConnectionManager session;

        public TestSessionPort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            PortNumber = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            var security = new ControllerSecurityMonitor();
            security.ApplyConfiguration(Secrets);
            var authenticators = new AuthenticatorFactory(Host, security, new ControllerBlacklistMonitor(), Host, AuthenticationSection.DefaultSettings);
            var configuration = new OpenSolroviaConfiguration();
            session = new OpenSolroviaConnectionManager(Service, Counters, configuration, 0, authenticators, null, new SiteTimeZoneMonitor());
            var link = new SerialOverIPConnectionManager<OpenSolroviaConfiguration>(Counters, session, true);

            physical = new TcpIPManager(Counters, new TcpIPConfiguration(new Dictionary<string, object>
            {
                { "TcpIPListeningAddress", "127.0.0.1" },
                { "TcpIPListeningPortNumber", PortNumber }
            }), true);
            physical.OnIncomingConnection += (sender, e) =>
            {
                var top = link.CreateConnection(e.Connection, new SerialOverIPConfiguration<OpenSolroviaConfiguration> { SerialProtocolConfiguration = configuration });
                top.Receiver = Upper;
                top.Connect();
                Top = top;
            };
            Assert(physical.Initialize() == InitializeResult.Success, "listener");
        }

        private static void Assert(bool condition, string what)
        {
            if (!condition) throw new InvalidOperationException(what);
        }

        public void Dispose()
        {
            physical.Close();
            physical.Dispose();
            if (Top != null) Top.Dispose();
            session.Dispose();
        }
    }

    /// <summary>
    /// The controller's end: a TCP client, with the SerialOverIP link (client mode) or none, and the
    /// OpenSolrovia messages encoded and MACed as a controller does (HMAC-SHA1 over the DER body
    /// with its first byte set to 0x94).
    /// </summary>
    internal sealed class TestController : IDataReceiver, IDisposable
    {
        public readonly IProtocolConnection Link;
        public readonly BlockingCollection<object> Received = new BlockingCollection<object>();
        private readonly IProtocolConnection physical;
        private readonly LogicalAddress service;
        private readonly LogicalAddress address;
        private readonly OpenSolroviaTranslator frames = new OpenSolroviaTranslator();
        private byte[] pending = new byte[0];

        public TestController(TestSessionPort port)
            : this(port.PortNumber, TestSessionPort.Service, TestSessionPort.Controller, true)
        {
        }

        public TestController(int portNumber, LogicalAddress service, LogicalAddress address, bool serialOverIP)
        {
            this.service = service;
            this.address = address;
            var counters = new PortPerformanceCategory(portNumber);
            var tcp = new TcpIPManager(counters, new TcpIPConfiguration(new Dictionary<string, object>()), false);
            physical = tcp.CreateConnection("127.0.0.1:" + portNumber, null);
            Link = serialOverIP ? new SerialOverIPConnection<OpenSolroviaConfiguration>(physical, new SerialOverIPConfiguration<OpenSolroviaConfiguration>(), counters, false) : physical;
            Link.Receiver = this;
            Link.Connect();
            var end = DateTime.UtcNow.AddSeconds(10);
            while (Link.ConnectionStatus != ConnectionState.Connected && DateTime.UtcNow < end)
                Thread.Sleep(20);
        }

        /// <summary>
        /// The link's I-am-alive message; the first message after the handshake makes the
        /// server's end of the link active.
        /// </summary>
        public void SendAlive()
        {
            Link.Send(new ProtocolMessage(new byte[] { 0x3C, 0x23, 0x25, 0x3E }), false);
        }

        public void Send(OpenProtocolType protocol, IOpenSolroviaMessageContents message, byte[] macKey)
        {
            var der = translator(protocol).GetBytes(message);
            var envelope = new OpenSolroviaMessage(10, protocol, service, address,
                Asn1DerStreamReadWriter.StripTypeAndLengthBytesFromArray(der), Mac(macKey, der));
            Link.Send(new ProtocolMessage(frames.GetBytes(envelope)), false);
        }

        private static IMessageTranslator<IOpenSolroviaMessageContents> translator(OpenProtocolType protocol)
        {
            if (protocol == OpenProtocolType.OpenCommand)
                return new CommandTranslator();
            if (protocol == OpenProtocolType.OpenDataTransfer)
                return new DataTransferTranslator();
            return new EventTranslator();
        }

        public static byte[] Mac(byte[] key, byte[] der)
        {
            var data = (byte[])der.Clone();
            data[0] = 0x94;
            using (var hmac = new HMACSHA1(key))
                return hmac.ComputeHash(data);
        }

        /// <summary>
        /// Decrypts a key the server sent under the current session key (AES, zero IV, no padding).
        /// </summary>
        public static byte[] DecryptKey(byte[] key, byte[] encrypted)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = key;
                aes.IV = new byte[16];
                aes.Padding = PaddingMode.None;
                using (var decryptor = aes.CreateDecryptor())
                    return decryptor.TransformFinalBlock(encrypted, 0, encrypted.Length);
            }
        }

        public T Next<T>(int seconds = 10) where T : class
        {
            object message;
            while (Received.TryTake(out message, TimeSpan.FromSeconds(seconds)))
                if (message is T)
                    return (T)message;
            return null;
        }

        public bool ReceiveData(IProtocolMessage message, bool morePending)
        {
            var data = message.GetByteData();
            var all = new byte[pending.Length + data.Length];
            Buffer.BlockCopy(pending, 0, all, 0, pending.Length);
            Buffer.BlockCopy(data, 0, all, pending.Length, data.Length);
            var stream = new MemoryStream(all);
            long start;
            while ((start = stream.Position) < stream.Length)
            {
                var envelope = frames.ToMessage(stream);
                if (envelope == null)
                {
                    stream.Position = start;
                    break;
                }
                var der = Asn1DerStreamReadWriter.AppendTypeAndLengthBytesToArray(envelope.MessageData);
                Received.Add(translator(envelope.ProtocolType).ToMessage(der));
            }
            pending = new byte[all.Length - stream.Position];
            Buffer.BlockCopy(all, (int)stream.Position, pending, 0, pending.Length);
            return true;
        }

        public void ClearToSend() { }
        public void Connected(ConnectData data) { }
        public void Disconnected() { }
        public void GeneratePortEvent(ConnectionEventType eventType, bool restore) { }
        public void DelayedSendFailed(byte[] data) { }

        public void Dispose()
        {
            Link.Dispose();
            if (physical != Link)
                physical.Dispose();
        }
    }
}
