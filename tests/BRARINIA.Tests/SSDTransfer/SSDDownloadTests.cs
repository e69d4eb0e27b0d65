using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using BRARINIA.ZENRELIA;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.IO.EBLClient;
using BRARINIA.ZENRELIA.SSD;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using EBLControlUnit;
using Xunit;

namespace BRARINIA.Tests
{
    public class SSDDownloadTests
    {
        private const string Key = "4F2A-77C1-9E05";

        /// <summary>A 100-byte image: one block of its own bytes, four equal blocks (sent packed), a tail.</summary>
        private static byte[] Image()
        {
            byte[] image = new byte[100];
            for (int i = 0; i < image.Length; i++)
                image[i] = i >= 16 && i < 80 ? (byte)0xAA : (byte)i;
            return image;
        }

        /// <summary>The first control unit of a new G3 document.</summary>
        private static ControlUnit Unit()
        {
            Convention.Create();
            var doc = new DocumentG3();
            doc.AutoAddFirstControlUnit();
            return doc.ControlUnits[0];
        }

        private static TCPIPEBLClient Connect(ControlUnitStandIn unit)
        {
            var client = new TCPIPEBLClient { HostName = "127.0.0.1", Port = unit.Port, LicenseKey = Key, UseHeartBeat = false };
            var started = new ManualResetEventSlim();
            eStartResult? result = null;
            client.OnClientStarted += (r, data) => { result = r; started.Set(); };
            client.Start();
            Assert.True(started.Wait(15000));
            Assert.Equal(eStartResult.StartedSucessfully, result);
            return client;
        }

        private static TaskResult Run(Task task, List<object> events = null)
        {
            TaskResult result = null;
            var done = new ManualResetEventSlim();
            task.OnTaskEvent += (t, e) => events?.Add(e);
            task.OnTaskCompleted += (t, r) => { result = r; done.Set(); };
            task.Start();
            Assert.True(done.Wait(30000));
            return result;
        }

        [Fact]
        public void DownloadSendsTheImageToTheUnit()
        {
            ControlUnit cu = Unit();
            using (var unit = new ControlUnitStandIn(Key) { ControlUnit = (byte)cu.Id })
            {
                var client = Connect(unit);
                try
                {
                    var events = new List<object>();
                    var downloader = new ControlUnitDownloader(null, client.Protocol, Image(), cu, eMemoryType.System, 0, 10000, 10000, 7000, 0, 0);
                    Assert.Equal(DownloadEvent.DownloadCompletedSuccessfully, Run(downloader, events).Code);
                    Assert.Contains(events, e => ((DownloadEvent)e).Code == DownloadEvent.DownloadCompletedSuccessfully);
                    Assert.Equal(Image(), unit.Memory[eMemoryType.System]);
                }
                finally
                {
                    client.Stop();
                }
            }
        }

        [Fact]
        public void DownloadToAUnitOfAnotherVersionIsRefused()
        {
            ControlUnit cu = Unit();
            using (var unit = new ControlUnitStandIn(Key) { ControlUnit = (byte)cu.Id, SSDVersion = 360 })
            {
                var client = Connect(unit);
                try
                {
                    var events = new List<object>();
                    var downloader = new ControlUnitDownloader(null, client.Protocol, Image(), cu, eMemoryType.System, 0, 10000, 10000, 7000, 0, 0);
                    Assert.Equal(DownloadEvent.Aborted, Run(downloader, events).Code);
                    Assert.Equal(DownloadEvent.IncompatibleVersion, ((DownloadEvent)events.Last()).Code);
                    Assert.False(unit.Memory.ContainsKey(eMemoryType.System));
                }
                finally
                {
                    client.Stop();
                }
            }
        }
    
        private class Image100 : ISSD
        {
            private readonly byte[] _Data;

            public Image100(byte[] data)
            {
                _Data = data;
            }

            public ushort Checksum => (ushort)_Data.Sum(b => b);

            public byte[] ToBytes() => (byte[])_Data.Clone();
        }

        [Fact]
        public void DifferentialDownloadSendsOnlyTheChangedBlocks()
        {
            SSDCache.Folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "br-ssdcache-" + Guid.NewGuid());
            Convention.Create();
            var doc = new DocumentG3 { SiteIdentifier = Guid.NewGuid() };
            doc.AutoAddFirstControlUnit();
            ControlUnit cu = doc.ControlUnits[0];
            using (var unit = new ControlUnitStandIn(Key) { ControlUnit = (byte)cu.Id })
            {
                var client = Connect(unit);
                try
                {
                    var first = new Image100(Image());
                    Run(new DifferentialControlUnitDownloader(null, doc, client.Protocol, first, false, cu, eMemoryType.System, 0, 10000, 10000, 7000, 0, 0));
                    Assert.Equal(Image(), unit.Memory[eMemoryType.System]);

                    byte[] changed = Image();
                    changed[40] = 0x55;
                    unit.SSDChecksum = first.Checksum;
                    int sent = unit.Received.Count;
                    Run(new DifferentialControlUnitDownloader(null, doc, client.Protocol, new Image100(changed), false, cu, eMemoryType.System, 0, 10000, 10000, 7000, 0, 0));
                    Assert.Equal(changed, unit.Memory[eMemoryType.System]);
                    var block = (SSDDataMessage)Assert.Single(unit.Received.Skip(sent), m => m is SSDBlockMessage);
                    Assert.Equal(2, block.BlockId);
                }
                finally
                {
                    client.Stop();
                }
            }
        }
    }
}
