using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Ixdalin.Vms.SDK;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;
using IxdalinVmsServer;
using Xunit;

namespace Video.Tests
{
    // Part 003 (Ixdalin.Vms.SDK) against the VMS server stand-in on 127.0.0.1 (stubs/IxdalinVmsServer).
    // Mono's WCF has no message security over net.tcp, so the SDK is set to SecurityMode.None by its setting.
    public sealed class VmsStandInFixture : IDisposable
    {
        public VmsStandInFixture()
        {
            Environment.SetEnvironmentVariable("IXDALIN_VMS_NETTCP_SECURITY", "None");
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            Server = new VmsServerStandIn(port);
            Server.AddUser("operator", "secret");
            Camera = Server.AddDevice(DeviceType.Camera, "Entrance", 1);
            Dome = Server.AddDevice(DeviceType.DomeCamera, "Car park", 2);
            Relay = Server.AddDevice(DeviceType.Relay, "Siren", 1);
            Server.SetConnectionState(Dome, ConnState.Disconnected);
            Server.Open();
            Address = "127.0.0.1:" + port;
        }

        public VmsServerStandIn Server { get; }
        public string Address { get; }
        public BigId Camera { get; }
        public BigId Dome { get; }
        public BigId Relay { get; }

        public void Dispose() => Server.Dispose();
    }

    public class VmsSdkTests : IClassFixture<VmsStandInFixture>
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(15);
        private readonly VmsStandInFixture site;

        public VmsSdkTests(VmsStandInFixture site)
        {
            this.site = site;
        }

        private RemoteServerApi Connect() => new RemoteServerApi(site.Address, "operator", "secret");

        [Fact]
        public void ConnectsAndLogsOn()
        {
            using (var api = Connect())
            {
                Assert.Equal(site.Server.ServerId, api.ServerId);
            }
        }

        [Fact]
        public void WrongPasswordIsRefusedByTheServer()
        {
            var refused = site.Server.RefusedLogOns;

            Assert.Throws<SdkException>(() => new RemoteServerApi(site.Address, "operator", "wrong"));
            Assert.Equal(refused + 1, site.Server.RefusedLogOns);
        }

        [Theory]
        [InlineData("127.0.0.1:5392:1")]
        [InlineData("127.0.0.1:port")]
        public void MalformedServerAddressIsRejected(string address)
        {
            Assert.Throws<SdkException>(() => new RemoteServerApi(address, "operator", "secret"));
        }

        // The README example takes this path.
        [Fact]
        public void ListsCameras()
        {
            using (var api = Connect())
            {
                var cameras = api.CameraManager.GetCameraInfoList().ToDictionary(c => c.Name);

                Assert.Equal(new[] { "Car park", "Entrance" }, cameras.Keys.OrderBy(n => n));
                Assert.Equal(ConnectionState.Connected, cameras["Entrance"].State);
                Assert.Equal(ConnectionState.Disconnected, cameras["Car park"].State);
                Assert.Equal(cameras["Entrance"].Device, api.CameraManager.GetCameraByName("Entrance"));
                Assert.True(api.CameraManager.GetCameraByName("Unknown").IsNull);
            }
        }

        // Mono's WCF client does not match replies to calls that overlap on one connection, and the
        // SDK polls for alarms and events in the background on the connection that receives them:
        // one connection (observer) receives, a second one (operator) sends the commands.
        [Fact]
        public void ChangesAlarmStateAndNotifiesTheAlarmReceiver()
        {
            using (var observer = Connect())
            using (var operatorApi = Connect())
            {
                var receiver = new CollectingAlarmReceiver();
                Assert.True(observer.AlarmManager.Register(receiver));
                var alarmId = site.Server.RaiseAlarm(site.Camera, "Intrusion");

                var active = receiver.Next(a => a.AlarmId == alarmId.DeviceId && a.State == AlarmState.Active);
                Assert.Equal("Intrusion", active.DisplayName);
                Assert.Equal(site.Camera.DeviceId, active.Device.Id);

                Assert.Equal(ChangeStateResult.NotAllowed, operatorApi.AlarmManager.Clear(active));
                Assert.Equal(ChangeStateResult.Ok, operatorApi.AlarmManager.Accept(active));
                Assert.Equal(AlarmLifeCycleState.Accepted, site.Server.GetAlarmState(alarmId));
                receiver.Next(a => a.AlarmId == alarmId.DeviceId && a.State == AlarmState.Accepted);
                Assert.Equal(ChangeStateResult.StateAlreadySet, operatorApi.AlarmManager.Accept(active));

                Assert.Equal(ChangeStateResult.Ok, operatorApi.AlarmManager.Clear(active));
                receiver.Next(a => a.AlarmId == alarmId.DeviceId && a.State == AlarmState.Cleared);
                Assert.DoesNotContain(operatorApi.AlarmManager.GetAlarms(), a => a.AlarmId == alarmId.DeviceId);
            }
        }

        [Fact]
        public void ReceivesDeviceStateChangeEvents()
        {
            using (var observer = Connect())
            using (var operatorApi = Connect())
            {
                var relay = observer.RelayManager.GetRelayByName("Siren");
                var receiver = new CollectingEventReceiver();
                Assert.True(observer.EventManager.Register(receiver, relay));

                operatorApi.RelayManager.Open(relay);

                Assert.True(receiver.Events.TryTake(out var stateChange, Wait));
                Assert.Equal(relay.Id, stateChange.Device.Id);
                Assert.True(stateChange.State.IsValid);
                Assert.Equal("Closed", stateChange.State.Old);
                Assert.Equal("Open", stateChange.State.New);
                Assert.Equal(RelayState.Open, operatorApi.RelayManager.GetState(relay));

                operatorApi.RelayManager.Close(relay);
                Assert.True(receiver.Events.TryTake(out stateChange, Wait));
                Assert.Equal("Closed", stateChange.State.New);
            }
        }

        // The operator-client API reaches OpClientSdkService on its fixed port 5394.
        [Fact]
        public void DrivesTheOperatorClientView()
        {
            using (var workstation = new VmsServerStandIn(5394))
            {
                workstation.AddUser("operator", "secret", "Operators");
                workstation.AddDevice(DeviceType.Camera, "Lobby", 1);
                workstation.Open();

                using (var api = new RemoteClientApi("127.0.0.1", "operator", "secret"))
                {
                    Assert.Equal("Operators", api.ApplicationManager.GetUserGroup());
                    var camera = api.CameraManager.GetCameraByName("Lobby");
                    var pane = api.ContentManager.GetNextFreeLiveImagePane();

                    api.ContentManager.DisplayCamera(pane, camera);

                    Assert.Equal(camera, api.ContentManager.GetCameraFromImagePane(pane));
                    Assert.True(api.ContentManager.GetDocumentFromImagePane(pane).IsNull);
                    api.TimelineManager.PlayForward();
                    Assert.Equal(1, api.TimelineManager.GetPlaySpeed());
                }
            }
        }

        // A receiver may hold several registrations; the initial states reach it once for each.
        // Mono's WCF client reads replies without matching them to calls, so no call may overlap the
        // background poll on one connection: the poll is held in a receiver of a camera event until
        // the connection is closed.
        [Fact]
        public void ReceiverRegisteredTwiceGetsTheInitialStates()
        {
            using (var holder = new HoldingEventReceiver())
            using (var api = Connect())
            {
                var relay = api.RelayManager.GetRelayByName("Siren");
                Assert.True(api.EventManager.Register(holder, api.CameraManager.GetCameraByName("Entrance")));
                site.Server.SetDeviceState(site.Camera, "Recording");
                Assert.True(holder.Holding.Wait(Wait));

                var receiver = new CollectingEventReceiver();
                Assert.True(api.EventManager.Register(receiver, relay));
                Assert.True(api.EventManager.Register(receiver, new Device[] { relay }));

                api.RelayManager.GetInitialStates();

                Assert.True(receiver.Events.TryTake(out var state, Wait));
                Assert.Equal(relay.Id, state.Device.Id);
            }
        }

        private sealed class CollectingAlarmReceiver : AlarmReceiver
        {
            private readonly BlockingCollection<AlarmData> alarms = new BlockingCollection<AlarmData>();

            public override void OnAlarm(AlarmData alarmData) => alarms.Add(alarmData);

            public AlarmData Next(Func<AlarmData, bool> match)
            {
                var until = DateTime.UtcNow + Wait;
                while (alarms.TryTake(out var alarm, until - DateTime.UtcNow > TimeSpan.Zero ? until - DateTime.UtcNow : TimeSpan.Zero))
                {
                    if (match(alarm))
                    {
                        return alarm;
                    }
                }

                throw new TimeoutException("No matching alarm received.");
            }
        }

        private sealed class CollectingEventReceiver : EventReceiver
        {
            public BlockingCollection<EventData> Events { get; } = new BlockingCollection<EventData>();

            public override void OnEvent(EventData eventData) => Events.Add(eventData);
        }

        private sealed class HoldingEventReceiver : EventReceiver, IDisposable
        {
            private readonly ManualResetEventSlim release = new ManualResetEventSlim();

            public ManualResetEventSlim Holding { get; } = new ManualResetEventSlim();

            public override void OnEvent(EventData eventData)
            {
                Holding.Set();
                release.Wait();
            }

            public void Dispose() => release.Set();
        }
    }
}
