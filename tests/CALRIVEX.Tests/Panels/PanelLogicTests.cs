using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using CALRIVEX.control.GUI.LPanel;
using CALRIVEX.control.GUI.MapCtrl;
using CALRIVEX.control.GUI.RPanel;
using CALRIVEX.control.GUI.SPanel;
using CALRIVEX.control.GUI.SRPanel;
using CALRIVEX.Lib.Common;
using CALRIVEX.Lib.XML;
using Xunit;

namespace CALRIVEX.Tests
{
    // The non-WPF logic of the controller's panels (the WPF controls themselves don't load here).
    public class PanelLogicTests
    {
        private static DataTable History(string main, string backup, long start, long end)
        {
            var dt = new DataTable();
            dt.Columns.Add("MainIPA", typeof(string));
            dt.Columns.Add("BackupIPA", typeof(string));
            dt.Columns.Add("BackupUsername", typeof(string));
            dt.Columns.Add("BackupPassword", typeof(string));
            dt.Columns.Add("StartTime", typeof(long));
            dt.Columns.Add("EndTime", typeof(long));
            dt.Rows.Add(main, backup, "b", "bp", start, end);
            return dt;
        }

        [Fact]
        public void RecordingSearchAsksTheRecordersOfTheChosenCamerasAndTheirRedundantRecorders()
        {
            using (var server = new UnitXmlServer())
            {
                XMLServerInfo xml = server.LoggedIn();
                var asr = new DataTable();
                asr.Columns.Add("UnitID", typeof(short));
                asr.Columns.Add("ASCCamLID", typeof(string));
                asr.Columns.Add("IPA", typeof(string));
                asr.Rows.Add((short)3, "14", "10.0.0.9");
                DateTime from = new DateTime(2024, 1, 1, 0, 0, 0, DateTimeKind.Utc), to = from.AddHours(1);
                var cameras = new[] { 12, 13, 14 }.Select(c => new KeyValuePair<short, int>(3, c));

                var devices = SearchQuery.Devices(xml, cameras, asr, History("10.0.0.7", "10.0.0.8", 20231231000000, 20240101003000), from, to);

                // Camera 13 is recorded nowhere; 12 is asked at its recorder and at the redundant one.
                Assert.Equal(new[] { "10.0.0.7", "10.0.0.8", "10.0.0.9" }, devices.Select(d => d.IPAddress).ToArray());
                Assert.Equal(new[] { "'0300012'" }, devices[0].CameraIDs.ToArray());
                Assert.Equal(new[] { "'0300014'" }, devices[2].CameraIDs.ToArray());
                Assert.Equal(from, devices[1].StartTime);

                // A redundant recorder that recorded outside the span is not asked.
                Assert.Single(SearchQuery.Devices(xml, cameras.Take(1), null, History("10.0.0.7", "10.0.0.8", 20230101000000, 20230102000000), from, to));
            }
        }

        [Fact]
        public void LogSearchesTakeAlarmsInUnitRunsAndTheOperationTypesTheLogWrites()
        {
            var ids = SearchQuery.AlarmIds(new[] { new globalAlarmid { unit_id = 5, alarmid = 2 }, new globalAlarmid { unit_id = 3, alarmid = 9 },
                new globalAlarmid { unit_id = 5, alarmid = 1 } });
            Assert.Equal(new[] { "3:9", "5:1", "5:2" }, ids.Cast<globalAlarmid>().Select(a => a.unit_id + ":" + a.alarmid).ToArray());

            List<string> types = SearchQuery.OperationTypes();
            Assert.Contains("Alarm.AlmPanel.AckButton", types);
            Assert.Contains("MonSep.MonPanel.Select", types);
            Assert.Contains("Other.OtherCont.Logout", types);
            Assert.Equal(new[] { "7", "op 2" }, SearchQuery.Entries(" 7, ,op 2 ").Cast<string>().ToArray());
        }

        [Fact]
        public void SearchResultLinesBecomeRowsInLocalTime()
        {
            List<SearchResultRow> rows = SearchResultRow.Parse("0300042,2024-01-01T03:00:00,2024-01-01T03:30:00,motion,n3r,dvr1,127.0.0.1\r\nnot a result\r\n");
            SearchResultRow r = Assert.Single(rows);
            Assert.Equal("0300042", r.CameraID);
            Assert.Equal(new DateTime(2024, 1, 1, 3, 0, 0, DateTimeKind.Utc).ToLocalTime(), r.Start);
            Assert.Equal(TimeSpan.FromMinutes(30), r.End - r.Start);
            Assert.Equal("127.0.0.1", r.Host);
        }

        [Fact]
        public void ADownloadIsSplitIntoDivTimePiecesAndReportsAnUnreachableRecorder()
        {
            DateTime start = new DateTime(2024, 1, 1, 10, 0, 0);
            var pieces = RecordDownloader.Pieces(start, start.AddMinutes(25), 10);
            Assert.Equal(new[] { 0, 10, 20 }, pieces.Select(p => (int)(p.Key - start).TotalMinutes).ToArray());
            Assert.Equal(start.AddMinutes(25), pieces[2].Value);
            Assert.Single(RecordDownloader.Pieces(start, start.AddMinutes(25), 0));

            DataTable history = History("10.0.0.7", "10.0.0.8", 20240101000000, 20240101100000);
            Assert.Equal("10.0.0.8", RecordDownloader.RedundantAt(history, "10.0.0.7", new DateTime(2024, 1, 1, 9, 0, 0))["BackupIPA"]);
            Assert.Null(RecordDownloader.RedundantAt(history, "10.0.0.7", new DateTime(2024, 1, 1, 10, 0, 0)));

            string folder = Path.Combine(Path.GetTempPath(), "cx3dl_" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            try
            {
                string error = "none";
                var done = new ManualResetEvent(false);
                var d = new RecordDownloader { Host = "127.0.0.1:1", CameraID = "0300042", StartTime = start, EndTime = start.AddMinutes(5), DivTime = 10, Folder = folder };
                d.Finished += e => { error = e; done.Set(); };
                d.Start();
                Assert.True(done.WaitOne(30000));
                Assert.NotNull(error);
                Assert.Empty(Directory.GetFiles(folder));
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void TheLeftPanelTablesListEveryUnitsDevicesAndHomeMonitorsGoByWindowAndChannel()
        {
            using (var server = new UnitXmlServer())
            {
                DataTable cams = StructureData.DeviceTable(server.LoggedIn(), StructureLayer.VideoInputLayer, "Camera");
                DataRow row = Assert.Single(cams.Select("UnitID = 3 AND LogicalID = 12"));
                Assert.Equal("10.0.0.12", row["IPA"]);
                Assert.Equal(0, row["HlsStatus"]);
            }

            var monitors = new MonitorList(XElement.Parse("<Monitors>" +
                "<Monitor LogicalID='101' Title='A' AreaID='1' ControllerID='1' Window='1' Channel='0'/>" +
                "<Monitor LogicalID='102' Title='B' AreaID='1' ControllerID='1' Window='1' Channel='1'/>" +
                "<Monitor LogicalID='201' Title='C' AreaID='1' ControllerID='2' Window='1' Channel='0'/>" +
                "<Monitor LogicalID='301' Title='Wall' AreaID='2' Type='Decoder'/></Monitors>").Elements(), 1);
            Assert.Equal(102, monitors.HomeMonitorId(1, 1));
            Assert.Equal(-1, monitors.HomeMonitorId(0, 2));
            Assert.Equal(1, monitors.HomeMonitorChannel("102"));
            Assert.Equal(-1, monitors.HomeMonitorChannel("201"));
            string label = null;
            Assert.False(monitors.IsHomeMonitor("301", ref label));
            Assert.Equal("Wall", label);
            Assert.False(monitors.IsHomeMonitor("999", ref label));
            Assert.Null(label);
            Assert.Equal(new[] { "101", "102", "201" }, monitors.InArea(1).Select(m => (string)m.Attribute("LogicalID")).ToArray());
        }

        [Fact]
        public void MapsAreFoundByCameraAlarmOrTheUnitsDefault()
        {
            var maps = new MapData(XElement.Parse("<Maps>" +
                "<Map LogicalID='1' Title='Site'><Icon Type='MAP' ID='2' X='500' Y='500'/></Map>" +
                "<Map LogicalID='2' Title='Hall'><Icon Type='CAM' ID='12' X='100' Y='200'/><Icon Type='IO' ID='5' X='1' Y='1'/></Map></Maps>").Elements());
            Assert.Equal("Site", (string)maps.Map(-1).Attribute("Title"));
            Assert.Equal("Hall", (string)maps.MapOfCamera(12).Attribute("Title"));
            Assert.Equal("Hall", (string)maps.MapOfAlarm(5).Attribute("Title"));
            Assert.Null(maps.MapOfCamera(2));
            Assert.Null(maps.Map(9));
        }

        [Fact]
        public void PanelTimesReadBackInEveryDayAndTimeFormat()
        {
            DateTime t = new DateTime(2024, 3, 4, 15, 6, 7);
            foreach (int day in new[] { 0, 1, 2, 3, 4 })
            {
                foreach (int time in new[] { 0, 1 })
                {
                    string pattern = PanelFormat.Pattern(day, time);
                    DateTime back;
                    string text = PanelFormat.Text(t, pattern);
                    Assert.Contains("/", text);
                    Assert.True(PanelFormat.TryParse(text, pattern, out back), text);
                    Assert.Equal(t, back);
                }
            }
        }
    }
}
