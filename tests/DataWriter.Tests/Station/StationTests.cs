using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using DataWriterEngineLib;
using DataWriterEngineSvc;
using DataWriterLib;
using DataWriterLib.Process;
using DataWriterReaderLib;
using DataWriterStationLib;
using SoftwareCardReader;
using Xunit;

namespace DataWriter.Tests
{
    /// <summary>
    /// The server host and an encoding station on this machine (127.0.0.1:8082, the server configuration's
    /// default); the station's reader is a software card reader from the station's shared configuration.
    /// </summary>
    public class StationTests : IDisposable
    {
        private readonly RemoteEncodingServer server;
        private readonly DWSharedConfiguration shared;
        private readonly ChipDriverFactory chipDriver;
        private readonly EncodingDeviceConfig[] chipDriverConfigs;

        public StationTests()
        {
            DataWriterDatabase.Start();
            shared = DWSharedConfiguration.GetSingletonInstance();
            chipDriver = shared.ChipDriver;
            chipDriverConfigs = shared.ChipDriverConfigs;
            shared.ChipDriver = new SoftwareCardReaderFactory();
            shared.ChipDriverConfigs = new EncodingDeviceConfig[] { new SoftwareCardReaderConfig { Alias = string.Empty } };
            server = new RemoteEncodingServer(DWServerConfiguration.GetSingletonInstance());
            server.Start();
        }

        public void Dispose()
        {
            server.Stop();
            shared.ChipDriver = chipDriver;
            shared.ChipDriverConfigs = chipDriverConfigs;
        }

        internal static ServerEntryPoint Operator(string name)
        {
            var user = new User { Username = name, ApiKey = Guid.NewGuid() };
            user.ChangePassword("secret");
            user.GroupPermissions.Add(new GroupUserPermission { Group = new Group { Name = name + " group", GlobalRights = AccessRights.All }, User = user });
            user.DbLayer.SaveToDB();
            var entryPoint = new ServerEntryPoint { Username = name };
            entryPoint.SetPassword("secret");
            return entryPoint;
        }

        [Fact]
        public void StationLogsOnListsTasksAndTheServerEncodesOnItsReader()
        {
            EncodingTask task = DataWriterDatabase.CreateTask("Station badges", "S-001");
            var controller = new StationWorkController(Operator("station"));
            var ready = new ManualResetEvent(false);
            controller.AuthenticatedAndReady += (s, e) => ready.Set();
            try
            {
                controller.Init(true);
                Assert.True(ready.WaitOne(20000));
                Assert.True(controller.IsAuthenticated());
                Assert.Contains(controller.GetTasks(), t => t.Name == "Station badges");

                // The station's readers channel joins its session after the logon.
                ServerSession session = RemoteEncodingServer.Sessions.Single();
                Assert.Equal("station", session.User.Username);
                Assert.True(SpinWait.SpinUntil(() => session.Devices.Count == 1, 10000));
                var reader = (SoftwareCardReader.SoftwareCardReader)controller.Station.GetDevice(string.Empty);
                var card = new SoftwareMemoryCard();
                reader.Hopper.Enqueue(card);

                // The server waits for the card in the station's reader, connects and encodes a record on it.
                IEncodingDevice device = session.Devices[0];
                Assert.True(device.WaitCardInsertion(5000));
                Assert.True(device.ConnectToCard());
                var process = new EncodingProcess { CurrentTask = task };
                using (DataWriterDatabase.ClientReady(process.NotifyCurrentRecordClientIsReady))
                {
                    var encoding = Task.Run(() => process.EncodeOnCard(null, new List<IEncodingDevice> { device }));
                    if (!encoding.Wait(60000))
                        process.Cancel();
                }
                Assert.Equal("S-001", Encoding.UTF8.GetString(card.Memory, 32, 16).TrimEnd('\0'));
            }
            finally
            {
                controller.TryQuit();
            }
        }

        [Fact]
        public void StationOfAnotherMajorVersionIsRefused()
        {
            FieldInfo version = typeof(EncodingStation).GetField("API_VERSION");
            var station = new EncodingStation(Operator("old station"));
            var errors = new List<string>();
            station.ErrorNotified += (s, e) => errors.Add(e.Message);
            version.SetValue(null, "2.0.0.0");
            try
            {
                station.Init(null, false, true);
                Assert.True(SpinWait.SpinUntil(() => errors.Count > 0, 10000));
                Assert.Contains("version mismatch", errors[0]);
                Assert.False(station.IsAuthenticated);
                Assert.Empty(RemoteEncodingServer.Sessions);
                // The refusal un-initialises the station on the callback's thread: let it finish first.
                var devices = (System.Collections.IList)typeof(EncodingStation).GetField("devices", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(station);
                Assert.True(SpinWait.SpinUntil(() => devices.Count == 0, 10000));
            }
            finally
            {
                version.SetValue(null, "3.0.0.0");
                station.UnInit();
            }

            // The server refuses such a client too: it closes the connection and opens no session.
            var view = new ClosedView();
            var proxy = new WSProxy<IWSEncodingSessions, IWSEncodingSessions_Callbacks>("ws://127.0.0.1:8082/Sessions", station, view, null);
            proxy.Connect();
            ((IWSEncodingSessions)proxy.GetTransparentProxy()).CreateSessionExAsync("2.0.0.0", "test", "test");
            Assert.True(view.Closed.WaitOne(10000));
            Assert.Empty(RemoteEncodingServer.Sessions);
        }

        [Fact]
        public void DroppedSessionChannelReleasesTheOtherChannelsAndTheLocalReaderPort()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var station = new EncodingStation(Operator("dropped station"), true,
                new ClientLocalEntryPoint { UseLocalReaderWS = true, LocalReaderWSPort = port });
            Func<string, object> field = name => typeof(EncodingStation).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(station);
            Func<object, WebSocketSharp.WebSocket> socket = proxy => (WebSocketSharp.WebSocket)proxy.GetType().GetField("client", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(proxy);
            try
            {
                station.Init(null, false, true);
                var local = (WebSocketSharp.Server.WebSocketServer)field("localClientWS");
                WebSocketSharp.WebSocket tasks = socket(field("wsTasksProxy"));

                // The sessions channel drops: the station reconnects at once, closing the session over the dead channel fails.
                socket(field("wsSessionsProxy")).Close();

                Assert.False(local.IsListening);
                Assert.Equal(WebSocketSharp.WebSocketState.Closed, tasks.ReadyState);
                var again = (WebSocketSharp.Server.WebSocketServer)field("localClientWS");
                Assert.True(again != null && again.IsListening);
            }
            finally
            {
                station.UnInit();
            }
        }

        private class ClosedView : IStationView
        {
            public readonly ManualResetEvent Closed = new ManualResetEvent(false);
            public void NotifyConnectionClosed(Type serviceType) { Closed.Set(); }
            public void DisplayError(string message) { }
        }
    }
}
