using System;
using System.Collections;
using System.Globalization;
using System.Threading;
using CALRIVEX.control.GUI.PBPanel;
using CALRIVEX.Lib.ClsPostgreSQL;
using Xunit;

namespace CALRIVEX.Tests
{
    // The timeline queries the playback panel (028) has its host send to 018 for a panel day, with the
    // panel's camera IDs (getSelectedCamID: quoted, seven digits) and the panel's mode, read the way
    // setRecordData and setAlarmData read the answers.
    [Collection("recorder db")]
    public class PlaybackTimelineTests
    {
        // Panel day 2024-01-01: the host asks from the day before to the end of the day after.
        static readonly DateTime From = new DateTime(2023, 12, 31, 0, 0, 0);
        static readonly DateTime To = new DateTime(2024, 1, 2, 23, 59, 59);

        static ArrayList Answer(Func<ClsPostgreSQLAcc, int> ask, Action<ClsPostgreSQLAcc, RequestReturnDelegateMode> subscribe)
        {
            var pg = new ClsPostgreSQLAcc();
            int code = -99, mode = -1;
            string host = null;
            ArrayList rows = null;
            var done = new ManualResetEvent(false);
            subscribe(pg, (r, ret, m, h) => { code = r; rows = ret; mode = m; host = h; done.Set(); });
            Assert.Equal(ClsPostgreSQLAcc.E_SUCCESS, ask(pg));
            Assert.True(done.WaitOne(10000));
            Assert.Equal(PlayBackPanel.ALMSVR_RES_CODE.OK, code);
            Assert.Equal(PlayBackPanel.SYNC_MODE, mode);
            Assert.Equal(RecorderDatabase.Host, host);
            return rows;
        }

        [Fact]
        public void RecordingsAndAlarmsOfThePanelCamerasArriveForThePanelDay()
        {
            string[] cams = { "'" + 300042.ToString("0000000") + "'" };
            ArrayList rec = Answer(pg => pg.GetRecordData(cams, RecorderDatabase.Host, From, To, PlayBackPanel.SYNC_MODE, false),
                (pg, h) => pg.onRecordDataReturn += h);
            var row = Assert.IsType<SearchResult>(Assert.Single(rec));
            Assert.Equal(300042.ToString("0000000"), row.CameraID);
            DateTime start;
            Assert.True(DateTime.TryParse(row.start, out start));
            Assert.Equal(new DateTime(2024, 1, 1, 3, 0, 0), start);

            ArrayList alm = Answer(pg => pg.GetAimDataAsync(new[] { "'7'" }, 3, RecorderDatabase.Host, From, To, PlayBackPanel.SYNC_MODE, false),
                (pg, h) => pg.onAlmDataReturn += h);
            var a = Assert.IsType<AlmResultAsync>(Assert.Single(alm));
            Assert.Equal(7, int.Parse(a.lalm));
            Assert.Equal(3, int.Parse(a.unit));
            Assert.Equal(new DateTime(2024, 1, 1, 3, 10, 0), DateTime.Parse(a.utctime));
        }

        [Fact]
        public void PanelDayIsAskedForInTheGregorianCalendarWhateverTheCulture()
        {
            string[] cams = { "'" + 300042.ToString("0000000") + "'" };
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("th-TH");
            try
            {
                Assert.Single(Answer(pg => pg.GetRecordData(cams, RecorderDatabase.Host, From, To, PlayBackPanel.SYNC_MODE, false),
                    (pg, h) => pg.onRecordDataReturn += h));
                Assert.Single(Answer(pg => pg.GetAimDataAsync(new[] { "'7'" }, 3, RecorderDatabase.Host, From, To, PlayBackPanel.SYNC_MODE, false),
                    (pg, h) => pg.onAlmDataReturn += h));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
