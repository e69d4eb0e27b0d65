using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BRARINIA.ZENRELIA.G3.Handlers;
using BRARINIA.ZENRELIA.IO.EBLClient;
using EBLControlUnit;
using Xunit;

namespace BRARINIA.Tests
{
    public class EBLClientTests
    {
        private const string Key = "4F2A-77C1-9E05";

        private static TCPIPEBLClient Client(ControlUnitStandIn unit, string key, out Func<eStartResult?> started)
        {
            var client = new TCPIPEBLClient { HostName = "127.0.0.1", Port = unit.Port, LicenseKey = key, UseHeartBeat = false };
            eStartResult? result = null;
            var done = new ManualResetEventSlim();
            client.OnClientStarted += (r, data) => { result = r; done.Set(); };
            client.Start();
            started = () => done.Wait(15000) ? result : null;
            return client;
        }

        [Fact]
        public void ClientLogsOnReadsTheControlUnitAndGetsAFireAlarmAsDeviation()
        {
            using (var unit = new ControlUnitStandIn(Key))
            {
                var client = Client(unit, Key, out var started);
                try
                {
                    Assert.Equal(eStartResult.StartedSucessfully, started());
                    Assert.True(unit.LicenseAccepted);

                    var records = new List<SystemInformationRecord> { new SystemInformationRecord(unit.ControlUnit) };
                    var read = new ManualResetEventSlim();
                    var handler = new SystemInformationHandler(records, client.Protocol, client.Protocol.MessageFactory);
                    handler.OnOperationCompleted += () => read.Set();
                    handler.Execute();
                    Assert.True(read.Wait(10000));
                    Assert.False(records[0].TimedOut);
                    Assert.Equal(3, records[0].MajorVersion);
                    Assert.Equal(7, records[0].SubVersion);

                    var alarm = new ManualResetEventSlim();
                    client.OnFireAlarm += (dt, sync, zone, address, techno, state, source, algorithm) => alarm.Set();
                    unit.RaiseFireAlarm(12, 3, 1, 17);
                    Assert.True(alarm.Wait(10000));
                    var deviation = client.Alarms.Single();
                    Assert.Equal(12, deviation.Zone);
                    Assert.Equal(3, deviation.Address);
                }
                finally
                {
                    client.Stop();
                }
            }
        }

        [Fact]
        public void LoopUnitOutputFaultReachesAClientListeningOnlyToTheV2Event()
        {
            using (var unit = new ControlUnitStandIn(Key))
            {
                var client = Client(unit, Key, out var started);
                try
                {
                    Assert.Equal(eStartResult.StartedSucessfully, started());
                    int? output = null;
                    var fault = new ManualResetEventSlim();
                    client.OnLoopUnitOutputFaultV2 += (dt, sync, state, techno, o, type, kind) => { output = o; fault.Set(); };
                    unit.Send(new BRARINIA.ZENRELIA.G3.Messages.V2_4.OutputLoopUnitFaultMessage(unit.ControlUnit, DateTime.Now, false,
                        new BRARINIA.ZENRELIA.Types.TechnicalNumber(unit.ControlUnit, 1, 5), 2, 0,
                        BRARINIA.ZENRELIA.Types.eLoopUnitOutputFaultType.Common, (byte)BRARINIA.ZENRELIA.IMsgDev.FaultState.FAULT_ACTIVATE));
                    Assert.True(fault.Wait(10000));
                    Assert.Equal(2, output);
                }
                finally
                {
                    client.Stop();
                }
            }
        }

        [Fact]
        public void AlertAnnunciationCommandsAreDroppedWhileNotConnected()
        {
            var client = new TCPIPEBLClient();
            client.DisableAlertAnnunciation();
            client.EnableAlertAnnunciation();
        }

        [Fact]
        public void TalkPortTimedReadEndsAtItsTimeoutWhenNothingArrives()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            var port = new BRARINIA.ZENRELIA.IO.TCPIPEBLTalkPort { Host = "127.0.0.1", Port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port };
            try
            {
                Assert.True(port.Open());
                byte[] data = new byte[4];
                var read = System.Threading.Tasks.Task.Run(() => port.TimedOutRead(ref data, 4, 300));
                Assert.True(read.Wait(5000));
                Assert.Equal(0u, read.Result);
            }
            finally
            {
                port.Close();
                listener.Stop();
            }
        }

        [Fact]
        public void WrongLicenceKeyIsRefused()
        {
            using (var unit = new ControlUnitStandIn(Key))
            {
                var client = Client(unit, "0000-0000-0000", out var started);
                try
                {
                    Assert.Equal(eStartResult.InvalidLicense, started());
                    Assert.False(unit.LicenseAccepted);
                    Assert.Equal(2, unit.RefusedAnswers);
                }
                finally
                {
                    client.Stop();
                }
            }
        }
    }
}
