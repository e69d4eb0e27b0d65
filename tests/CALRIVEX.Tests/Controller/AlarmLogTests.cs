using System;
using System.Collections;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using CALRIVEX.Lib.AlarmLog;
using CALRIVEX.Lib.ClsPostgreSQL;
using Npgsql;
using Xunit;

namespace CALRIVEX.Tests
{
    // Alarm-log and fire-log searches of the controller against the recorder database here.
    [Collection("recorder db")]
    public class AlarmLogTests
    {
        static readonly string[] Servers = { RecorderDatabase.Host, "" };
        // 12:10 at tzn 9 on 1 February is 03:10 UTC.
        static readonly DateTime From = new DateTime(2024, 2, 1, 2, 0, 0, DateTimeKind.Utc);
        static readonly DateTime To = new DateTime(2024, 2, 1, 4, 0, 0, DateTimeKind.Utc);

        static void Alarms(string sql)
        {
            using (var con = new NpgsqlConnection("Host=" + RecorderDatabase.Host + ";Database=ASC970DB;Username=TLProcess;Password=DB_PASSWORD_PLACEHOLDER"))
            {
                con.Open();
                new NpgsqlCommand("DELETE FROM alm_set WHERE lalm IN (71, 72);" + sql, con).ExecuteNonQuery();
            }
        }

        static XElement[] Search(ClsAlarmlog log, Func<ClsAlarmlog, int> start)
        {
            ClsAlarmlog.SearchEndArg end = null;
            var done = new ManualResetEvent(false);
            log.onAlarmlogSearchEnd += a => { end = a; done.Set(); };
            Assert.Equal(0, start(log));
            Assert.True(done.WaitOne(10000));
            var items = XDocument.Parse(end.Result).Root.Elements("LogItem").ToArray();
            Assert.Equal(end.Count, items.Length);
            return items;
        }

        [Fact]
        public void AlarmRecordsOfTheAskedUnitAndNumbersAreFound()
        {
            Alarms("INSERT INTO alm_set VALUES (71,5,'2024-02-01 12:10','9','by_movie','ACTIVE','op9','0')," +
                   "(71,6,'2024-02-01 12:10','9','by_movie','ACTIVE','op9','0'),(72,5,'2024-02-01 12:20','9','by_movie','ACTIVE','op9','0');");
            try
            {
                var items = Search(new ClsAlarmlog(), l => l.StartSearch(Servers, new ArrayList { 71 }, From, To, 5));
                var item = Assert.Single(items);
                Assert.Equal("71", (string)item.Attribute("AlarmID"));
                Assert.Equal("5", (string)item.Attribute("Unit"));
                Assert.Equal("by_movie", (string)item.Attribute("Trigger"));
                Assert.Equal("2024-02-01T12:10:00", (string)item.Attribute("DateTime"));
            }
            finally
            {
                Alarms("");
            }
        }

        [Fact]
        public void AGlobalSearchAsksEachUnitForItsOwnNumbers()
        {
            Alarms("INSERT INTO alm_set VALUES (71,5,'2024-02-01 12:10','9','by_movie','ACTIVE','op9','0')," +
                   "(71,6,'2024-02-01 12:10','9','by_movie','ACTIVE','op9','0'),(72,6,'2024-02-01 12:20','9','by_movie','ACTIVE','op9','0');");
            try
            {
                var log = new ClsAlarmlog();
                // As the controller does: one list, cleared and refilled for the next unit.
                var numbers = new ArrayList { 71 };
                log.SetSearchGlobal(Servers, numbers, 5, null);
                numbers.Clear();
                numbers.Add(72);
                log.SetSearchGlobal(Servers, numbers, 6, null);

                var items = Search(log, l => l.StartSearchGlobal(From, To));
                Assert.Equal(new[] { "71@5", "72@6" },
                    items.Select(i => (string)i.Attribute("AlarmID") + "@" + (string)i.Attribute("Unit")).OrderBy(s => s).ToArray());
            }
            finally
            {
                Alarms("");
            }
        }

        [Fact]
        public void FireLogRecordsOfEveryListedUnitArriveInTheEndEvent()
        {
            var fireLog = new ClsFireLog();
            Assert.Equal(-1, fireLog.StartSearch());
            fireLog.AddToMpuList(3, RecorderDatabase.Host, "");
            fireLog.StartDttm = RecorderDatabase.From;
            fireLog.EndDttm = RecorderDatabase.To;
            fireLog.zone = "";
            fireLog.addr = "";
            fireLog.sKind = 5;
            FRSEndEventArg end = null;
            var done = new ManualResetEvent(false);
            fireLog.FRSEndEvent += (s, e) => { end = e; done.Set(); };

            Assert.Equal(0, fireLog.StartSearch());
            Assert.True(done.WaitOne(10000));
            Assert.Equal(5, end.LogKind);
            Assert.Equal(2, end.Count);
            var items = XDocument.Parse(end.Result).Root.Elements("LogItem").ToArray();
            Assert.Equal(new[] { "3", "4" }, items.Select(i => (string)i.Attribute("ZoneArea")).ToArray());
            Assert.All(items, i => Assert.Equal("3", (string)i.Attribute("UnitID")));
            Assert.Equal("Fire zone 3", (string)items[0].Attribute("TextMes"));
        }
    }
}
