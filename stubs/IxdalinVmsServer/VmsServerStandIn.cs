// Stand-in for the video-management server (central server and operator-client workstation) that
// part 003's SDK (Ixdalin.Vms.SDK) connects to. It hosts the SDK's own ServerSdkService and
// OpClientSdkService contracts on net.tcp at 127.0.0.1, at the addresses the SDK's proxies build for
// the port, with SecurityMode.None (Mono's WCF has no message security over net.tcp; the SDK is set to
// it by IXDALIN_VMS_NETTCP_SECURITY=None). It checks the user name and password of each session and
// answers from the devices, states and alarms it keeps; the methods below set them up and change them.
// Start: IxdalinVmsServer.exe [port] [user] [password]  (defaults 5392 admin admin) adds a small site.
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using Ixdalin.Vms.SDK.Internal;
using Ixdalin.Vms.SDK.Internal.OpClientSdkContracts;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace IxdalinVmsServer
{
    public sealed class VmsServerStandIn : IDisposable
    {
        private readonly StandInState state = new StandInState();
        private readonly ServiceHost host;

        public VmsServerStandIn(int port, string productName = "VMS server stand-in")
        {
            Port = port;
            host = new ServiceHost(new StandInService(state, productName));
            var binding = new NetTcpBinding(SecurityMode.None) { MaxReceivedMessageSize = 20000000 };
            host.AddServiceEndpoint(typeof(IServerSdkService), binding, EndpointAddressOf<IServerSdkServiceAsync>(port, "ServerSdkService"));
            host.AddServiceEndpoint(typeof(IOpClientSdkService), binding, EndpointAddressOf<IOpClientSdkService>(port, "OpClientSdkService"));
        }

        public int Port { get; }

        public Guid ServerId => state.ServerId;

        /// <summary>
        /// Number of logons the stand-in has refused.
        /// </summary>
        public int RefusedLogOns
        {
            get { lock (state) { return state.RefusedLogOns; } }
        }

        public IList<string> Logbook
        {
            get { lock (state) { return state.Logbook.ToList(); } }
        }

        public IList<string> ShownMessages
        {
            get { lock (state) { return state.ShownMessages.ToList(); } }
        }

        public void Open()
        {
            host.Open();
        }

        public void AddUser(string name, string password, string userGroup = "Admin Group")
        {
            lock (state)
            {
                state.Users[name] = Tuple.Create(password, userGroup);
            }
        }

        /// <summary>
        /// Adds a device; relays start closed, inputs and virtual inputs off, other devices without a state.
        /// </summary>
        public BigId AddDevice(DeviceType type, string name, int logicalNumber = 0, string networkAddress = "")
        {
            lock (state)
            {
                var device = new StandInDevice
                {
                    Id = state.NewId(),
                    Type = type,
                    Name = name,
                    LogicalNumber = logicalNumber,
                    NetworkAddress = networkAddress,
                    State = type == DeviceType.Relay ? "Closed" : type == DeviceType.Input || type == DeviceType.VirtualInput ? "Off" : null
                };
                state.Devices.Add(device);
                return device.Id;
            }
        }

        public void SetConnectionState(BigId device, ConnState connection)
        {
            lock (state)
            {
                state.Find(device).Connection = connection;
            }
        }

        /// <summary>
        /// Changes the state of a device, which sends a state event to the sessions registered for it.
        /// </summary>
        public void SetDeviceState(BigId device, string newState)
        {
            lock (state)
            {
                state.SetState(state.Find(device), newState);
            }
        }

        public string GetDeviceState(BigId device)
        {
            lock (state)
            {
                return state.Find(device).State;
            }
        }

        /// <summary>
        /// Raises an active alarm for the device.
        /// </summary>
        public BigId RaiseAlarm(BigId device, string displayName, int priority = 1)
        {
            lock (state)
            {
                return state.RaiseAlarm(state.Find(device), displayName, priority).Properties.AlarmId;
            }
        }

        public AlarmLifeCycleState GetAlarmState(BigId alarm)
        {
            lock (state)
            {
                return (AlarmLifeCycleState)state.Alarms.First(a => a.Properties.AlarmId.Equals(alarm)).Properties.AlarmState;
            }
        }

        public BigId AddDocument(string name, DocType type)
        {
            lock (state)
            {
                var document = new DocumentProperties { Id = state.NewId(), Name = name, DocumentType = (int)type };
                state.Documents.Add(document);
                return document.Id;
            }
        }

        public void Dispose()
        {
            try
            {
                host.Close();
            }
            catch (CommunicationException)
            {
                host.Abort();
            }
            catch (InvalidOperationException)
            {
                host.Abort();
            }
        }

        // The SDK's proxies build the endpoint address from host, port and service name; the
        // stand-in listens at the same address.
        private static Uri EndpointAddressOf<TService>(int port, string serviceName) where TService : class, IVersion
        {
            using (var probe = new AddressProbe<TService>(port, serviceName))
            {
                return probe.Address;
            }
        }

        private sealed class AddressProbe<TService> : ServiceProxyBase<TService> where TService : class, IVersion
        {
            internal AddressProbe(int port, string serviceName)
                : base("127.0.0.1", "probe", string.Empty, port, serviceName, false)
            {
            }

            internal Uri Address => CreateChannelFactory().Endpoint.Address.Uri;
        }

        public static void Main(string[] args)
        {
            var port = args.Length > 0 ? int.Parse(args[0]) : 5392;
            using (var server = new VmsServerStandIn(port))
            {
                server.AddUser(args.Length > 1 ? args[1] : "admin", args.Length > 2 ? args[2] : "admin");
                server.AddDevice(DeviceType.Camera, "Camera 1", 1);
                server.AddDevice(DeviceType.Camera, "Camera 2", 2);
                server.AddDevice(DeviceType.DomeCamera, "Dome 1", 3);
                server.AddDevice(DeviceType.Input, "Door contact", 1);
                server.AddDevice(DeviceType.VirtualInput, "Virtual input 1", 1);
                server.AddDevice(DeviceType.Relay, "Siren", 1);
                server.Open();
                Console.WriteLine("VMS server stand-in on 127.0.0.1:{0}, server id {1}. Press Enter to stop.", port, server.ServerId);
                Console.ReadLine();
            }
        }
    }
}
