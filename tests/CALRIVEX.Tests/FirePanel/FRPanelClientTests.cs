using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using BRARINIA.ZENRELIA.G3.Messages.V3_7;
using BRARINIA.ZENRELIA.G3.Types;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.Types;
using CALRIVEX.control.GUI.FRPanel;
using EBLControlUnit;
using Xunit;

namespace CALRIVEX.Tests
{
    /// <summary>
    /// The fire panel client (002 EBLNetClient) against the EBL control-unit stand-in, set up as
    /// FireBaseWindow.CreateEBLNetClient sets it up from the XML configuration.
    /// </summary>
    public class FRPanelClientTests
    {
        private const string Key = "4F2A-77C1-9E05";

        private static EBLNetClient Client(ControlUnitStandIn unit, string key)
        {
            return new EBLNetClient { UnitID = 3, HostName = "127.0.0.1", Port = unit.Port, OriginId = 80, LicenseKey = key };
        }

        private static bool WaitFor(Func<bool> condition)
        {
            return SpinWait.SpinUntil(condition, 10000);
        }

        /// <summary>
        /// Passes the client's lines on to the unit and keeps the message id of each frame the
        /// client sends (the stand-in decodes only what a unit sends, not every client request).
        /// </summary>
        private static List<int> Relay(ControlUnitStandIn unit, out int port)
        {
            var ids = new List<int>();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(() =>
            {
                using (TcpClient fromClient = listener.AcceptTcpClient())
                using (var toUnit = new TcpClient("127.0.0.1", unit.Port))
                {
                    listener.Stop();
                    new Thread(() => { try { toUnit.GetStream().CopyTo(fromClient.GetStream()); } catch (IOException) { } }) { IsBackground = true }.Start();
                    var reader = new StreamReader(fromClient.GetStream());
                    var writer = new StreamWriter(toUnit.GetStream()) { AutoFlush = true };
                    string line;
                    try
                    {
                        while ((line = reader.ReadLine()) != null)
                        {
                            string hex = line.Replace(" ", "");
                            if (hex.Length >= 6)
                                lock (ids) ids.Add(Convert.ToInt32(hex.Substring(4, 2) + hex.Substring(2, 2), 16));
                            writer.WriteLine(line);
                        }
                    }
                    catch (IOException) { }
                }
            }) { IsBackground = true }.Start();
            return ids;
        }

        [Fact]
        public void FireAlarmAndFaultReachTheListEventsAndResetAndAcknowledgeAreSent()
        {
            using (var unit = new ControlUnitStandIn(Key))
            {
                var client = Client(unit, Key);
                List<int> sent = Relay(unit, out int relayPort);
                client.Port = relayPort;
                var connected = new ManualResetEventSlim();
                AlarmListChangedEventArgs alarms = null;
                FaultListChangedEventArgs faults = null;
                client.ConnectStateChanged += (s, e) => { if (e.Connected) connected.Set(); };
                client.AlarmListChanged += (s, e) => { if (e.Alarms.Count > 0) alarms = e; };
                client.FaultListChanged += (s, e) => { if (e.Faults.Count > 0) faults = e; };
                try
                {
                    Assert.True(client.Start());
                    Assert.True(connected.Wait(15000));
                    Assert.True(client.IsRunning);

                    unit.RaiseFireAlarm(12, 3, 1, 17);
                    Assert.True(WaitFor(() => alarms != null));
                    Assert.Equal(3, alarms.UnitID);
                    Assert.Equal("127.0.0.1", alarms.FireUnitIPA);
                    IAlarm alarm = alarms.Alarms.Single();
                    Assert.Equal(12, alarm.Zone);
                    Assert.Equal(3, alarm.Address);
                    Assert.Equal(1, client.AlarmCount);

                    unit.Send(new LoopUnitFaultMessage(new TechnicalNumber(), 12, 4, 0, eLoopUnitFaultType.NO_REPLY, (byte)FaultState.Activated));
                    Assert.True(WaitFor(() => faults != null));
                    IFault fault = faults.Faults.Single();
                    Assert.Equal(1, client.FaultsCount);

                    client.ResetFireAlarm(12, 3);
                    client.AAAckFireAlarm();
                    client.AckFault(fault);
                    // Reset alarm point, alert annunciation acknowledge, loop unit fault (operator acknowledge).
                    int[] requests = { 1003, 1181, 1712 };
                    Assert.True(WaitFor(() => { lock (sent) return requests.All(sent.Contains); }));
                }
                finally
                {
                    client.Terminate();
                }
            }
        }

        [Fact]
        public void OnlyTheFirstRefusedStartIsReportedAsDisconnected()
        {
            using (var unit = new ControlUnitStandIn(Key))
            {
                var client = Client(unit, "0000-0000-0000");
                int reports = 0, refusals = 0;
                client.ConnectStateChanged += (s, e) => { if (!e.Connected) Interlocked.Increment(ref reports); };
                client.onLogOutput += (s, e) => { if (((string)s).EndsWith("InvalidLicense.")) Interlocked.Increment(ref refusals); };
                try
                {
                    client.Start();
                    Assert.True(WaitFor(() => reports == 1));
                    Assert.Equal(1, refusals);
                    Assert.False(client.IsRunning);
                    // The retry timer starts a stopped client again: a second refusal is only logged.
                    client.Start();
                    Assert.True(WaitFor(() => refusals == 2));
                    Assert.False(SpinWait.SpinUntil(() => reports > 1, 1000));
                }
                finally
                {
                    client.Terminate();
                }
            }
        }

        // 002 EBLNetClient: every member is a no-op after Terminate, Ack included.
        [Fact]
        public void AcknowledgingAFaultAfterTerminateDoesNothing()
        {
            var client = new EBLNetClient { UnitID = 3 };
            client.Terminate();
            client.AckFault(null);
        }
    }
}
