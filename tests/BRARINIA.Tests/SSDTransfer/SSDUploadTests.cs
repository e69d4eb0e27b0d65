using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using BRARINIA.ZENRELIA;
using BRARINIA.ZENRELIA.G3.Messages;
using BRARINIA.ZENRELIA.IMsgDev;
using BRARINIA.ZENRELIA.IO.EBLClient;
using BRARINIA.ZENRELIA.Types;
using EBLControlUnit;
using Xunit;
using G3SSDUploader = BRARINIA.ZENRELIA.G3.SSDUploader.SSDUploader;

namespace BRARINIA.Tests
{
    public class SSDUploadTests
    {
        private const string Key = "4F2A-77C1-9E05";

        [Fact]
        public void UploadReadsTheUnitsImageBack()
        {
            using (var unit = new ControlUnitStandIn(Key))
            {
                byte[] image = Enumerable.Range(0, 100).Select(i => (byte)(3 * i)).ToArray();
                unit.Memory[eMemoryType.System] = image;
                var client = new TCPIPEBLClient { HostName = "127.0.0.1", Port = unit.Port, LicenseKey = Key, UseHeartBeat = false };
                var started = new ManualResetEventSlim();
                client.OnClientStarted += (r, data) => started.Set();
                client.Start();
                try
                {
                    Assert.True(started.Wait(15000));
                    var uploader = new G3SSDUploader(unit.ControlUnit, eMemoryType.System, client.Protocol, null);
                    UploadEvent result = null;
                    var done = new ManualResetEventSlim();
                    uploader.OnUploadCompleted += r => { result = r; done.Set(); };
                    uploader.Start();
                    Assert.True(done.Wait(30000));
                    Assert.Equal(UploadEvent.UploadCompletedSuccessfully, result.Code);
                    Assert.Equal(image, uploader.Data.Take(image.Length));
                    Assert.All(uploader.Data.Skip(image.Length), b => Assert.Equal(0, b));
                }
                finally
                {
                    client.Stop();
                }
            }
        }

        [Fact]
        public void EventLogIsSavedAsHtml()
        {
            var alarm = new AlarmPointFireMessage(1, new DateTime(2026, 3, 4, 5, 6, 0), false, 12, 3, 1, 1, 17, eAlarmSource.Detector, 0, 0);
            string file = Path.Combine(Path.GetTempPath(), "br-eventlog.html");
            new G3HTMLEventLogSaver().Save(new List<IMessage> { alarm }, null, new List<IMessage>(), null, null, file);
            string html = File.ReadAllText(file);
            Assert.Contains(System.Net.WebUtility.HtmlEncode(alarm.EventDescription), html);
            Assert.DoesNotContain(Resources.EVENTLOG_InterlockingEvents, html);
            Assert.EndsWith("</HTML>", html.TrimEnd(), StringComparison.OrdinalIgnoreCase);
        }
    }
}
