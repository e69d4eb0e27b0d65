using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BRARINIA.ZENRELIA;
using BRARINIA.ZENRELIA.Data;
using BRARINIA.ZENRELIA.Data.Units;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IO.EBLClient;
using BRARINIA.ZENRELIA.Tasks;
using BRARINIA.ZENRELIA.Types;
using BRARINIA.ZENRELIA.UnicodeCharacterTable;
using EBLControlUnit;
using Xunit;
using G3SSDUploader = BRARINIA.ZENRELIA.G3.SSDUploader.SSDUploader;

namespace BRARINIA.Tests
{
    /// <summary>
    /// A project document's configuration image goes to the control-unit stand-in through the EBL
    /// client (108), the downloaders (120) and the uploader (121), as the configuration program does it.
    /// </summary>
    public class DownloadUploadVerifyTests
    {
        private const string Key = "4F2A-77C1-9E05";

        /// <summary>The format of the project file: the one the program writes today.</summary>
        private const string Format = "G3 3.7.0";

        /// <summary>
        /// A project file: a new document's control unit (number 0) with a detector and a call point
        /// on its first loop.
        /// </summary>
        private static MemoryStream ProjectFile(eDocumentType type)
        {
            Convention.Create();
            new G3SerializerFactory();
            var doc = new DocumentG3((int)Convention.Conventions[0].Id, Convention.Conventions[0], type);
            BRARINIA.ZENRELIA.Data.Application.Instance.Document = doc;
            doc.AutoAddFirstControlUnit();
            Loop loop = doc.ControlUnits[0].Loops[0];
            AddUnit(doc, loop, new OPT4301(), 2, 12, "Office 12");
            AddUnit(doc, loop, new MCP3333(), 5, 12, "Main entrance");
            var file = new MemoryStream();
            SerializerFactory.Instance.CreateSerializer(Format).Write(doc, file);
            return new MemoryStream(file.ToArray());
        }

        private static void AddUnit(DocumentG3 doc, Loop loop, LoopUnit unit, uint id, uint zone, string text)
        {
            var parameters = new FormParameters { Parent = loop };
            unit.Parent = loop;
            doc.PrepareFormParameters(parameters, unit);
            doc.SuggestInitialValues(unit, parameters);
            unit.Id = id;
            AlarmPoint point = unit.GetAlarmPoints()[0];
            point.Zone = zone;
            point.Address = id;
            point.FreeText = text;
            doc.Add(doc, unit);
        }

        /// <summary>The image of the document's first control unit, written as the client writes it.</summary>
        private static ISSDWriter Image(IDocument doc)
        {
            ISSDWriter writer = SSDWriterFactory.CreateSSDWriter(doc);
            writer.WriteSSD(doc, doc.ControlUnits[0], true, new EBL512G3StringConverter("UTF-16 Little Endian"), Convention.Conventions[Convention.GetIndexFromConventionId(doc.ConventionId)], false);
            return writer;
        }

        /// <summary>A client logged on to the unit, with the project file read.</summary>
        private static TCPIPEBLClient Connect(ControlUnitStandIn unit, eDocumentType type = eDocumentType.SystemG3)
        {
            var client = new TCPIPEBLClient { HostName = "127.0.0.1", Port = unit.Port, LicenseKey = Key, UseHeartBeat = false };
            var started = new ManualResetEventSlim();
            var answered = new ManualResetEventSlim();
            client.OnClientStarted += (r, data) => started.Set();
            // The client asks the units for their system information as it starts: the unit's
            // answer (its checksum before the test sets it) must not reach a downloader's question.
            client.OnMessage += m => { if (m is SystemInformationReply) answered.Set(); };
            client.Start();
            Assert.True(started.Wait(15000));
            Assert.True(answered.Wait(15000));
            client.ReadDocument(ProjectFile(type));
            return client;
        }

        /// <summary>DownloadToControlUnit, waiting for its end: the result it reports.</summary>
        private static bool Download(TCPIPEBLClient client, int wait)
        {
            bool? ok = null;
            var done = new ManualResetEventSlim();
            SSDDownloadCompleted completed = (dt, cu, memory, result) => { ok = result; done.Set(); };
            client.OnSSDDownloadCompleted += completed;
            client.DownloadToControlUnit((int)client.Document.ControlUnits[0].Id);
            Assert.True(done.Wait(wait), "no end of download");
            client.OnSSDDownloadCompleted -= completed;
            return ok.Value;
        }

        private static SSDVerifyResultRecord Verify(TCPIPEBLClient client)
        {
            List<SSDVerifyResultRecord> records = null;
            var done = new ManualResetEventSlim();
            SSDVerifyResult result = (dt, r) => { records = r; done.Set(); };
            client.OnSSDVerifyResult += result;
            client.VerifySSD();
            Assert.True(done.Wait(30000), "no verify result");
            client.OnSSDVerifyResult -= result;
            return Assert.Single(records);
        }

        /// <summary>
        /// The protocol sends a message every 600 ms, so a whole image takes minutes: one download
        /// serves the upload and both verifications.
        /// </summary>
        [Fact]
        public void ADownloadedDocumentIsReadBackByAnUploadAndVerified()
        {
            // The unit a new document's control unit stands for: number 0.
            using (var unit = new ControlUnitStandIn(Key) { ControlUnit = 0 })
            {
                var client = Connect(unit);
                try
                {
                    Assert.True(Download(client, 900000));
                    // The document's image as the download stamped it.
                    byte[] image = Image(client.Document).SSD.ToBytes();
                    Assert.Equal(image, unit.Memory[eMemoryType.ReadAndWrite]);

                    var uploader = new G3SSDUploader(unit.ControlUnit, eMemoryType.ReadAndWrite, client.Protocol, null);
                    UploadEvent uploaded = null;
                    var done = new ManualResetEventSlim();
                    uploader.OnUploadCompleted += r => { uploaded = r; done.Set(); };
                    uploader.Start();
                    Assert.True(done.Wait(120000), "no end of upload");
                    Assert.Equal(UploadEvent.UploadCompletedSuccessfully, uploaded.Code);
                    Assert.Equal(image, uploader.Data.Take(image.Length));

                    Assert.True(Verify(client).ChecksumOK);
                    client.Document.ControlUnits[0].Loops[0].LoopUnits[0].GetAlarmPoints()[0].FreeText = "Office 14";
                    Assert.False(Verify(client).ChecksumOK);
                }
                finally
                {
                    client.Stop();
                }
            }
        }

        /// <summary>An EBL One document to a G3 unit: the downloader refuses it after the unit's system information.</summary>
        [Fact]
        public void AUnitOfAnotherTypeRefusesTheDocument()
        {
            using (var unit = new ControlUnitStandIn(Key) { ControlUnit = 0 })
            {
                var client = Connect(unit, eDocumentType.EBLOne);
                try
                {
                    ControlUnit cu = client.Document.ControlUnits[0];
                    DateTime stamp = cu.LatestDownload;
                    int downloads = cu.NumberOfDownloads;
                    Assert.False(Download(client, 30000));
                    Assert.Equal(stamp, cu.LatestDownload);
                    Assert.Equal(downloads, cu.NumberOfDownloads);
                    Assert.False(unit.Memory.ContainsKey(eMemoryType.ReadAndWrite));
                }
                finally
                {
                    client.Stop();
                }
            }
        }

        [Fact]
        public void ADifferentialDownloadSendsOnlyTheBlocksAChangeTouches()
        {
            SSDCache.Folder = Path.Combine(Path.GetTempPath(), "br-ssdcache-" + Guid.NewGuid());
            using (var unit = new ControlUnitStandIn(Key) { ControlUnit = 0 })
            {
                var client = Connect(unit);
                try
                {
                    IDocument doc = client.Document;
                    ControlUnit cu = doc.ControlUnits[0];
                    // The unit holds the image of the document as a download left it, in the cache too.
                    ISSDWriter downloaded = Image(doc);
                    byte[] first = downloaded.SSD.ToBytes();
                    SSDCache.Save(doc.SiteIdentifier.ToString(), (int)cu.Id, downloaded.SSD);
                    unit.Memory[eMemoryType.ReadAndWrite] = first;
                    unit.SSDChecksum = downloaded.SSD.Checksum;

                    cu.Loops[0].LoopUnits[0].GetAlarmPoints()[0].FreeText = "Office 14";
                    ISSDWriter changed = Image(doc);
                    byte[] second = changed.SSD.ToBytes();
                    int sent = unit.Received.Count;
                    TaskResult result = null;
                    var done = new ManualResetEventSlim();
                    var downloader = new DifferentialControlUnitDownloader(null, doc, client.Protocol, changed.SSD, false, cu, eMemoryType.ReadAndWrite, 0, 10000, 10000, 7000, 0, cu.GetNumberOfLoopUnits());
                    downloader.OnTaskCompleted += (t, r) => { result = r; done.Set(); };
                    downloader.Start();
                    Assert.True(done.Wait(300000));
                    // A download that went through ends without a failure result.
                    Assert.Null(result);

                    Assert.Equal(second, unit.Memory[eMemoryType.ReadAndWrite]);
                    var blocks = unit.Received.Skip(sent).OfType<SSDDataMessage>().Select(m => (int)m.BlockId).ToList();
                    var touched = Enumerable.Range(0, (second.Length + 15) / 16)
                        .Where(b => !first.Skip(16 * b).Take(16).SequenceEqual(second.Skip(16 * b).Take(16))).ToList();
                    Assert.NotEmpty(touched);
                    Assert.Equal(touched, blocks);
                }
                finally
                {
                    client.Stop();
                }
            }
        }
    }
}
