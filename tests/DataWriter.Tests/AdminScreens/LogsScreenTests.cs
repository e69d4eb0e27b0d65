using System;
using System.Collections;
using System.Linq;
using DataWriterLib;
using DataWriterReaderLib;
using DataWriterUILib;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace DataWriter.Tests
{
    public class LogsScreenTests
    {
        private static void Log(string application, LogCode code, DateTime date)
        {
            var entry = new LogEntry();
            entry.Data.Code = code;
            entry.Data.ClientApplication = application;
            entry.Data.ClientName = "dw-host";
            entry.Data.Message = code.ToString();
            entry.Data.Date = date;
            entry.DbLayer.SaveToDB();
        }

        [Fact]
        public void ChartsCountEveryErrorWhileTheListShowsTheLastMonth()
        {
            DataWriterDatabase.Start();
            string application = "Admin logs " + Guid.NewGuid().ToString("N");
            Log(application, LogCode.Error, DateTime.Now);
            Log(application, LogCode.Error, DateTime.Now.AddHours(-1));
            Log(application, LogCode.Error, DateTime.Now.AddMonths(-2));
            Log(application, LogCode.TaskCreated, DateTime.Now);
            var screen = new LogsControl();
            using (Screens.Show(screen))
            {
                screen.EnterInterface();

                var points = (IList)Screens.Part<ChartControl>(screen, "chartClientApplicationControl").SeriesSerializable[0].DataSource;
                object point = points.Cast<object>().Single(p => (string)p.GetType().GetProperty("ClientApplication").GetValue(p) == application);
                Assert.Equal(3, point.GetType().GetProperty("Count").GetValue(point));

                var list = Screens.Part<GridView>(screen, "gridViewLogs");
                var shown = Enumerable.Range(0, list.RowCount).Select(r => (LogEntryData)list.GetRow(r)).Where(d => d.ClientApplication == application).ToList();
                Assert.Equal(3, shown.Count);
                Assert.All(shown, d => Assert.True(d.Date > DateTime.Now.AddMonths(-1)));
            }
        }
    }
}
