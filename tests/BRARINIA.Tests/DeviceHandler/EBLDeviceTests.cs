using System;
using System.Linq;
using System.Threading;
using BRARINIA.ZENRELIA.G3.Messages;
using EBLControlUnit;
using Solrovia.Unison;
using WELNETEC.DataAccessLayer;
using WELNETEC.Devices;
using WELNETEC.Devices.EBL;
using WELNETEC.Devices.EBL.Protocol;
using WELNETEC.Devices.Reserved;
using Xunit;

namespace BRARINIA.Tests
{
    /// <summary>The EBL device handler (092) run by the host stand-in against the control-unit stand-in.</summary>
    public class EBLDeviceTests
    {
        private const string Key = "4F2A-77C1-9E05";

        private static bool WaitFor(Func<bool> condition, int timeoutMs = 20000)
        {
            var end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                if (condition())
                    return true;
                Thread.Sleep(50);
            }
            return condition();
        }

        [Fact]
        public void SetsUpItsDeviceType()
        {
            using (var host = new DeviceHost<EBLDevice>(EBLConstants.DeviceTypeID))
            {
                EBLDevice device = host.Device;
                Assert.NotNull(host.MainDB.Icons.GetIconByID(device.DeviceTypeObject, EBLIcon.ControlUnit).Image);
                Assert.False(string.IsNullOrEmpty(device.GetEvent(EBLEvent.AlarmFire).Name));
                Assert.Contains(device.GetNodeType(EBLNodeType.Zone), device.GetMethodNodeTypes(EBLMethod.ActivateTestMode));
                Assert.Contains(device.GetNodeType(EBLNodeType.LoopUnitOPT_4401_4301_3304).NodeTypeEvents, e => e.Event == device.GetEvent(EBLEvent.AlarmFire));
                Assert.Equal(EBLNodeType.Root, device.GetNodeTypeEnum(device.RootNode.NodeType));
            }
        }

        /// <summary>Host, panel and a tree root / control unit 1 / zone 12 / loop 1 / detector 17 (zone 12, address 3).</summary>
        private sealed class Site : IDisposable
        {
            public readonly ControlUnitStandIn Unit = new ControlUnitStandIn(Key);
            public readonly DeviceHost<EBLDevice> Host = new DeviceHost<EBLDevice>(EBLConstants.DeviceTypeID);
            public Node ControlUnit, Zone, Detector;

            public Site(string key = Key)
            {
                EBLDevice d = Host.Device;
                d.InvokeInLocalThread(() =>
                {
                    Node cu = ControlUnit = d.AddNode(d.RootNode, EBLNodeType.ControlUnit, "CU 1", IdTypeVersionProperties.TechId, 1);
                    Zone = d.AddNode(cu, EBLNodeType.Zone, "Zone 12", IdProperties.TechId, 12);
                    Node loop = d.AddNode(cu, EBLNodeType.LoopNMast, "Loop 1", IdProperties.TechId, 1);
                    Detector = d.AddNode(loop, EBLNodeType.LoopUnitOPT_4401_4301_3304, "Detector 17",
                        LoopUnitProperties.TechId, 17, LoopUnitProperties.Zone, 12, LoopUnitProperties.Point, 3, LoopUnitProperties.ZonePoint, "12:3");
                });
                Host.SetRootProperty("IP", "127.0.0.1");
                Host.SetRootProperty("Port", Unit.Port.ToString());
                Host.SetRootProperty("LicensIdStr", key);
                Host.Start();
            }

            /// <summary>The panel took the licence answer and the handler has cleared its communication fault.</summary>
            public bool Connected => Unit.LicenseAccepted && LastStatus(Host.Device.RootNode, EBLEvent.MasterControlUnitComError) == 0;

            public int LastStatus(Node node, EBLEvent e)
            {
                lock (Host.Device.EventStatusLog)
                    return Host.Device.EventStatusLog.LastOrDefault(s => s.Node == node && s.Event == Host.Device.GetEvent(e))?.Status ?? -1;
            }

            /// <summary>Whether the handler set the status (alarms are set and at once reset: the host keeps them in its alarm list).</summary>
            public bool WasSet(Node node, EBLEvent e, int status = 1)
            {
                lock (Host.Device.EventStatusLog)
                    return Host.Device.EventStatusLog.Any(s => s.Node == node && s.Event == Host.Device.GetEvent(e) && s.Status == status);
            }

            public void Dispose()
            {
                Host.Dispose();
                Unit.Dispose();
            }
        }

        [Fact]
        public void ConnectsAndAFireAlarmSetsTheAlarmOnTheDetector()
        {
            using (var site = new Site())
            {
                Assert.True(WaitFor(() => site.Connected), "not connected");

                EBLDevice d = site.Host.Device;
                site.Unit.RaiseFireAlarm(12, 3, 1, 17);
                Assert.True(WaitFor(() => site.WasSet(site.Detector, EBLEvent.AlarmFire)), "no fire alarm on the detector");
                Assert.True(WaitFor(() => d.GetEventStatus(EBLEvent.AlarmStatus, site.Detector) != 0), "alarm status not set");
                Assert.False(site.WasSet(d.RootNode, EBLEvent.UnknownNodeFireAlarm));
            }
        }

        [Fact]
        public void AFireAlarmOfAnUnknownPointIsReportedOnTheRoot()
        {
            using (var site = new Site())
            {
                Assert.True(WaitFor(() => site.Connected), "not connected");
                EBLDevice d = site.Host.Device;
                site.Unit.RaiseFireAlarm(40, 1, 1, 99);
                Assert.True(WaitFor(() => site.WasSet(d.RootNode, EBLEvent.UnknownNodeFireAlarm)), "no unknown-node alarm");
                Assert.False(site.WasSet(site.Detector, EBLEvent.AlarmFire));
            }
        }

        [Fact]
        public void TestModeMethodSendsItsRequestToThePanel()
        {
            using (var site = new Site())
            {
                Assert.True(WaitFor(() => site.Connected), "not connected");
                var call = new MethodCallData<EBLMethod>(site.Zone, EBLMethod.ActivateTestMode);
                Assert.Equal(Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Successful, site.Host.Device.CallMethod(call));
                Assert.True(WaitFor(() => site.Unit.Received.OfType<ActivateTestModeRequest>().Any()), "no test mode request");
            }
        }

        [Fact]
        public void ActivateOutputIsSentOnlyForAnOutputTheHostMayControl()
        {
            using (var site = new Site())
            {
                Assert.True(WaitFor(() => site.Connected), "not connected");
                EBLDevice d = site.Host.Device;
                Node locked = null, free = null;
                d.InvokeInLocalThread(() =>
                {
                    locked = d.AddNode(site.ControlUnit, EBLNodeType.RelayOutput, "Relay 1", RelayOutputProperties.TechId, 1, RelayOutputProperties.ControllableByUnison, false);
                    free = d.AddNode(site.ControlUnit, EBLNodeType.RelayOutput, "Relay 2", RelayOutputProperties.TechId, 2, RelayOutputProperties.ControllableByUnison, true);
                });
                d.CallMethod(new MethodCallData<EBLMethod>(locked, EBLMethod.ActivateOutput));
                d.CallMethod(new MethodCallData<EBLMethod>(free, EBLMethod.ActivateOutput));
                Func<int> sent = () => site.Unit.Received.Count(m => m.GetType().Name == "ForceActivateOutputRequest");
                Assert.True(WaitFor(() => sent() > 0), "no output request");
                Thread.Sleep(300);
                Assert.Equal(1, sent());
            }
        }

        [Fact]
        public void AnAlarmResetInResetModeNoneSendsNoResetToThePanel()
        {
            using (var site = new Site())
            {
                Assert.True(WaitFor(() => site.Connected), "not connected");
                EBLDevice d = site.Host.Device;
                site.Unit.RaiseFireAlarm(12, 3, 1, 17);
                Assert.True(WaitFor(() => site.WasSet(site.Detector, EBLEvent.AlarmFire)), "no fire alarm on the detector");
                var reset = new MethodCallData<ReservedMethod>(site.Detector, ReservedMethod.AlarmReset)
                {
                    Alarm = new AlarmData { Term = new Term { Event = d.GetEvent(EBLEvent.AlarmFire), Node = site.Detector } }
                };
                Assert.Equal(Solrovia.Unison.Abstractions.Enums.MethodResponseStatus.Successful, d.CallGlobalMethod(reset));
                // A later request shows that everything sent before it has reached the panel.
                d.CallMethod(new MethodCallData<EBLMethod>(site.Zone, EBLMethod.ActivateTestMode));
                Assert.True(WaitFor(() => site.Unit.Received.OfType<ActivateTestModeRequest>().Any()), "no test mode request");
                Assert.DoesNotContain(site.Unit.Received, m => m.GetType().Name == "AlarmPointResetRequest");
            }
        }

        [Fact]
        public void AComErrorOnTheFirstNetIsNotReportedAsServiced()
        {
            var pairs = new EBLComErrorPairUnitFaults();
            pairs.SetFaultState(0, 1, 2, FaultState.Faulty, "");
            Assert.NotEqual(pairs.GetStatusText(5), pairs.GetStatusText(1));
            Assert.Equal(0, pairs.GetControlUnitPairComErrorNotAcked(30));
        }

        [Fact]
        public void AProjectWithOneControlUnitIsImportedAsASystem()
        {
            BRARINIA.ZENRELIA.Data.Convention.Create();
            var doc = new BRARINIA.ZENRELIA.Data.DocumentG3();
            doc.AutoAddFirstControlUnit();
            var system = WELNETEC.Devices.EBL.G3Import.EBLG3Import.ImportFromStream(doc);
            Assert.Equal(doc.ControlUnits[0].Name, system.ControlUnits.Single().Name);
        }

        [Fact]
        public void AWrongLicenceKeyLeavesTheHandlerUnconnected()
        {
            using (var site = new Site("0000-0000-0000"))
            {
                EBLDevice d = site.Host.Device;
                Assert.True(WaitFor(() => site.LastStatus(d.RootNode, EBLEvent.MasterControlUnitComError) == 1), "no communication fault");
                Assert.False(site.Unit.LicenseAccepted);
                Assert.NotEqual("", d.GetEventCauseText(EBLEvent.MasterControlUnitComError, d.RootNode));
            }
        }
    }
}
