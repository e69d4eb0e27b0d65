using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BRARINIA.ZENRELIA;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.IO.EBLClient;
using EBLControlUnit;
using Xunit;
using SSDType = BRARINIA.ZENRELIA.G3.SSDConstants.eLoopUnitSSDType;

namespace BRARINIA.Tests
{
    public class CheckLoopTests
    {
        private const string Key = "4F2A-77C1-9E05";

        private static byte[] Units(params (int Address, SSDType Type)[] units)
        {
            byte[] data = Enumerable.Repeat((byte)0xFF, 256).Concat(new byte[CheckLoopHandler.BytesPerLoop - 256]).ToArray();
            foreach (var u in units)
                data[u.Address] = (byte)u.Type;
            return data;
        }

        // Runs check loop on the given loops of control unit 1, as the configuration tool runs it:
        // a window's thread owns the client (its invoke control) and the handler with its Forms
        // timer. Returns the handler once it has completed.
        private static CheckLoopHandler CheckLoops(List<Loop> loops, Dictionary<byte, byte[]> replies)
        {
            Form window = null;
            var ready = new ManualResetEventSlim();
            var ui = new Thread(() => { window = new Form(); _ = window.Handle; ready.Set(); System.Windows.Forms.Application.Run(); });
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            Assert.True(ready.Wait(10000));
            using (var unit = new ControlUnitStandIn(Key) { ControlUnit = 1 })
            {
                foreach (var reply in replies)
                    unit.Loops[reply.Key] = reply.Value;
                TCPIPEBLClient client = null;
                var started = new ManualResetEventSlim();
                var completed = new ManualResetEventSlim();
                CheckLoopHandler handler = null;
                window.Invoke((MethodInvoker)(() =>
                {
                    client = new TCPIPEBLClient(window, "127.0.0.1", unit.Port) { LicenseKey = Key, UseHeartBeat = false };
                    client.OnClientStarted += (r, data) => started.Set();
                    client.Start();
                }));
                try
                {
                    Assert.True(started.Wait(15000));
                    window.Invoke((MethodInvoker)(() =>
                    {
                        handler = new CheckLoopHandler(client.Protocol, client.Protocol.MessageFactory, loops);
                        handler.OnCompleted += () => completed.Set();
                        handler.Start();
                    }));
                    Assert.True(completed.Wait(15000));
                    return handler;
                }
                finally
                {
                    window.Invoke((MethodInvoker)(() => { client.Stop(); System.Windows.Forms.Application.ExitThread(); }));
                }
            }
        }

        // Check loop on the document's first loop. The stand-in reports an optical detector at 2,
        // a call point at 5 and an isolator at 7, listed first among the isolators; the loop is
        // rebuilt from what the handler found.
        [Fact]
        public void CheckLoopReportsTheUnitsFoundAndRebuildsTheLoop()
        {
            Convention.Create();
            var doc = new DocumentG3();
            doc.AutoAddFirstControlUnit();
            doc.ControlUnits[0].Id = 1;
            Loop loop = doc.ControlUnits[0].Loops[0];
            byte[] units = Units((2, SSDType.LU_OPT4301), (5, SSDType.LU_MCP3333), (7, SSDType.LU_SCI4370));
            units[CheckLoopHandler.BytesPerLoop - 128] = 7;

            CheckLoopHandler handler = CheckLoops(new List<Loop> { loop }, new Dictionary<byte, byte[]> { { (byte)loop.Id, units } });
            var records = new List<CheckLoopUnitsRecord>();
            var isolators = new List<CheckLoopIsolatorRecord>();
            handler.CreateLists(records, isolators);
            Assert.Equal(255, records.Count);
            Assert.Equal(new[] { "2 OPT4301", "5 MCP3333", "7 SCI4370" },
                records.Where(r => r.LoopUnitOnLoop != null).Select(r => r.Id + " " + r.LoopUnitOnLoop.GetType().Name));
            Assert.Equal(7, isolators.Single().Address);
            Assert.Equal("0", records[6].SequenceNumber);

            doc.CreateLoopFromCheckLoopRecords(loop, records, isolators);
            Assert.Equal(new uint[] { 2, 5, 7 }, loop.LoopUnits.Items.Select(lu => lu.Id));
        }

        // Two loops each with one isolator, at 7 on the first and at 4 on the second: each is the
        // first isolator of its own loop.
        [Fact]
        public void EachLoopsIsolatorsAreNumberedWithinTheirLoop()
        {
            Convention.Create();
            var doc = new DocumentG3();
            doc.AutoAddFirstControlUnit();
            doc.ControlUnits[0].Id = 1;
            Loop first = doc.ControlUnits[0].Loops[0], second = doc.ControlUnits[0].Loops[1];
            byte[] units1 = Units((7, SSDType.LU_SCI4370)), units2 = Units((4, SSDType.LU_SCI4370));
            units1[CheckLoopHandler.BytesPerLoop - 128] = 7;
            units2[CheckLoopHandler.BytesPerLoop - 128] = 4;

            CheckLoopHandler handler = CheckLoops(new List<Loop> { first, second },
                new Dictionary<byte, byte[]> { { (byte)first.Id, units1 }, { (byte)second.Id, units2 } });
            var records = new List<CheckLoopUnitsRecord>();
            handler.CreateLists(records, new List<CheckLoopIsolatorRecord>());
            Assert.Equal(new[] { "0", "0" }, records.Where(r => r.LoopUnitOnLoop != null).Select(r => r.SequenceNumber));
        }
    }
}
