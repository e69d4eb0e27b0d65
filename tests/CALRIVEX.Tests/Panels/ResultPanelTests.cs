using System;
using System.Collections;
using System.Globalization;
using System.Threading;
using CALRIVEX.control.GUI.ARPanel;
using CALRIVEX.control.GUI.ORPanel;
using CALRIVEX.Lib.AlarmLog;
using CALRIVEX.Lib.OpeLogSearch;
using Xunit;

namespace CALRIVEX.Tests
{
    // The alarm-log and operation-log result panels (ARPanel, ORPanel) read the XML the searches
    // hand the controller and show the times in the controller's day/time formats.
    [Collection("recorder db")]
    public class ResultPanelTests
    {
        static readonly CultureInfo En = CultureInfo.GetCultureInfo("en-US");

        [Fact]
        public void OperationLogSearchResultIsListedWithItsTimeInTheDayFormat()
        {
            var search = new ClsOpeLogSearch();
            ClsOpeLogSearch.SearchEndArg end = null;
            var done = new ManualResetEvent(false);
            search.onOpelogSearchEnd += arg => { end = arg; done.Set(); };
            search.SetSearchParam(new[] { RecorderDatabase.Host, RecorderDatabase.Host }, 0,
                new ArrayList { "CAMERA_SELECT" }, new ArrayList(), new ArrayList());
            Assert.Equal(0, search.StartSearch(RecorderDatabase.From, RecorderDatabase.To));
            Assert.True(done.WaitOne(10000));

            var item = Assert.Single(OperationLogItem.Parse(end.Result));
            Assert.Equal("Cam42", item.Camera);
            Assert.Equal("Operator", item.OpeName);
            Assert.Equal("01/01/24 12:20:00 PM", ResultLogFormat.FormatTime(item.DateTime, 2, 1, En));
        }

        [Fact]
        public void AlarmLogSearchResultIsListed()
        {
            var log = new ClsAlarmlog();
            ClsAlarmlog.SearchEndArg end = null;
            var done = new ManualResetEvent(false);
            log.onAlarmlogSearchEnd += a => { end = a; done.Set(); };
            Assert.Equal(0, log.StartSearch(new[] { RecorderDatabase.Host, "" }, new ArrayList { 7 }, RecorderDatabase.From, RecorderDatabase.To, 3));
            Assert.True(done.WaitOne(10000));

            var item = Assert.Single(AlarmLogItem.Parse(end.Result));
            Assert.Equal("7", item.AlarmID);
            Assert.Equal("op1", item.Operator);
            Assert.Equal("Jan/01/24 12:10:00", ResultLogFormat.FormatTime(item.DateTime, 3, 0, En));
        }

        [Fact]
        public void NoServerGivesNoRowsAndTimesFollowTheLanguage()
        {
            Assert.Empty(AlarmLogItem.Parse(""));
            Assert.Empty(OperationLogItem.Parse(null));
            // Chinese shows the month as a number; a text that is no time stays as it is.
            Assert.Equal("05/01/24 13:02:03", ResultLogFormat.FormatTime("2024-01-05T13:02:03", 1, 0, ResultLogFormat.CultureOf(1)));
            Assert.Equal("05/Jan/24 13:02:03", ResultLogFormat.FormatTime("2024-01-05T13:02:03", 1, 0, ResultLogFormat.CultureOf(3)));
            Assert.Equal("?", ResultLogFormat.FormatTime("?", 0, 0, En));
        }
    }
}
