using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using CALRIVEX.Lib.ClsPostgreSQL;
using CALRIVEX.Lib.OpeLogSearch;
using Npgsql;
using Xunit;

namespace CALRIVEX.Tests
{
    // Rows the tests insert into ASC970DB on this machine (role and database made by .ci/run).
    public class RecorderDatabase
    {
        public const string Host = "127.0.0.1";

        public RecorderDatabase()
        {
            using (var con = new NpgsqlConnection("Host=" + Host + ";Database=ASC970DB;Username=TLProcess;Password=DB_PASSWORD_PLACEHOLDER"))
            {
                con.Open();
                Run(con, File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(RecorderDatabase).Assembly.Location), "Storage", "schema.sql")));
                Run(con, "TRUNCATE tl_set, alm_set, sys_conf, tfalmlog_general, tfalmlog_fire, tfalmlog_interlock, topelog;" +
                    "INSERT INTO sys_conf VALUES ('UNIT_STATUS','ACTIVE');" +
                    "INSERT INTO tl_set VALUES ('dvr1',3,42,'2024-01-01 12:00','2024-01-01 12:30','9','0','motion','n3r')," +
                    "                          ('dvr1',3,43,'2024-01-01 12:00','2024-01-01 12:30','9','0','motion','n3r');" +
                    "INSERT INTO alm_set VALUES (7,3,'2024-01-01 12:10','9','by_movie','ACTIVE','op1','0')," +
                    "                           (8,3,'2024-01-01 12:10','9','by_movie','ACTIVE','op1','0');" +
                    "INSERT INTO tfalmlog_fire VALUES ('2024-01-01 12:05','9','0','F1','3','12','Fire zone 3','EBL512')," +
                    "                                 ('2024-01-01 12:06','9','0','F1','4','12','Fire zone 4','EBL512');" +
                    "INSERT INTO topelog VALUES ('2024-01-01 12:20','9','0',1,'CAMERA_SELECT','op1','Operator','ctrl1','Controller 1'," +
                    "                            'Mon1','Cam42','Rec1','','M1','camera selected')," +
                    "                           ('2024-01-01 12:21','9','0',1,'LOGON','op2','Other','ctrl2','Controller 2','','','','','M2','logon');");
            }
        }

        static void Run(NpgsqlConnection con, string sql)
        {
            using (var cmd = new NpgsqlCommand(sql, con)) cmd.ExecuteNonQuery();
        }

        // 12:00 at tzn 9 is 03:00 UTC.
        public static readonly DateTime From = new DateTime(2024, 1, 1, 2, 0, 0, DateTimeKind.Utc);
        public static readonly DateTime To = new DateTime(2024, 1, 1, 4, 0, 0, DateTimeKind.Utc);

        public static ClsPostgreSQLAcc Connected()
        {
            var pg = new ClsPostgreSQLAcc { ServerIPAddr = Host, DBName = "ASC970DB", UserName = "TLProcess", Password = "DB_PASSWORD_PLACEHOLDER" };
            Assert.Equal(ClsPostgreSQLAcc.E_SUCCESS, pg.PostgreSQLConnect());
            return pg;
        }
    }

    [CollectionDefinition("recorder db")]
    public class RecorderDatabaseCollection : ICollectionFixture<RecorderDatabase> { }

    [Collection("recorder db")]
    public class PostgreSqlTests
    {
        [Fact]
        public void RecordDataOfTheAskedCamerasArrivesThroughItsEvent()
        {
            var pg = new ClsPostgreSQLAcc();
            ArrayList rows = null;
            int code = -99;
            var done = new ManualResetEvent(false);
            pg.onRecordDataReturn += (result, ret, mode, ipa) => { code = result; rows = ret; done.Set(); };
            Assert.Equal(ClsPostgreSQLAcc.E_SUCCESS,
                pg.GetRecordData(new[] { "'0300042'" }, RecorderDatabase.Host, RecorderDatabase.From, RecorderDatabase.To, ClsPostgreSQLAcc.SYNC_MODE, false));
            Assert.True(done.WaitOne(10000));
            Assert.Equal(ClsPostgreSQLAcc.E_SUCCESS, code);
            var row = Assert.IsType<SearchResult>(Assert.Single(rows));
            Assert.Equal("0300042", row.CameraID);
            Assert.Equal("motion", row.eventtype);
        }

        [Fact]
        public void RecordSearchRefusesBadArgumentsAndAnUnreachableServer()
        {
            var pg = new ClsPostgreSQLAcc();
            Assert.Equal(ClsPostgreSQLAcc.E_PARAMERR, pg.GetRecordData(new[] { "1 OR 1=1" }, RecorderDatabase.Host, RecorderDatabase.From, RecorderDatabase.To, 0, false));
            Assert.Equal(ClsPostgreSQLAcc.E_PARAMERR, pg.GetRecordData(new[] { "1" }, RecorderDatabase.Host, RecorderDatabase.To, RecorderDatabase.From, 0, false));
            Assert.Equal(ClsPostgreSQLAcc.E_CONNECTIONERR, pg.GetRecordData(new[] { "1" }, "127.0.0.1;Port=1", RecorderDatabase.From, RecorderDatabase.To, 0, false));
        }

        [Fact]
        public void AlarmDataIsReadForTheAskedAlarmsOnly()
        {
            using (var pg = RecorderDatabase.Connected())
            {
                ArrayList rows;
                Assert.Equal(ClsPostgreSQLAcc.E_SUCCESS, pg.GetAlmData(new[] { "'7'" }, RecorderDatabase.From, RecorderDatabase.To, out rows));
                var row = Assert.IsType<AlmResult>(Assert.Single(rows));
                Assert.Equal("by_movie", row.trigger);
                Assert.Equal("2024-01-01T12:10:00", row.date);
            }
        }

        [Fact]
        public void FireLogIsFilteredByKindAndZone()
        {
            using (var pg = RecorderDatabase.Connected())
            {
                ArrayList rows;
                Assert.Equal(ClsPostgreSQLAcc.E_SUCCESS, pg.GetFireLogData(5, RecorderDatabase.From, RecorderDatabase.To, "4", "", out rows));
                var row = Assert.IsType<FireLogResult>(Assert.Single(rows));
                Assert.Equal("Fire zone 4", row.textmes);
                Assert.Equal("EBL512", row.source);
                Assert.Equal(ClsPostgreSQLAcc.E_PARAMERR, pg.GetFireLogData(9, RecorderDatabase.From, RecorderDatabase.To, "", "", out rows));
            }
        }

        [Fact]
        public void OperationLogIsFilteredByOperatorAndTheUnitIsActive()
        {
            var pg = RecorderDatabase.Connected();
            ArrayList rows;
            Assert.Equal(ClsPostgreSQLAcc.E_SUCCESS,
                pg.GetOpeLogData(RecorderDatabase.From, RecorderDatabase.To, 0, new string[0], new[] { "op2" }, new string[0], out rows));
            Assert.Equal("LOGON", Assert.IsType<OpeLogResult>(Assert.Single(rows)).opetype);
            pg.Dispose();
            Assert.True(pg.IsStatusActive(RecorderDatabase.Host));
        }

        [Fact]
        public void BackgroundOperationLogSearchReturnsItsXml()
        {
            var search = new ClsOpeLogSearch();
            ClsOpeLogSearch.SearchEndArg end = null;
            var done = new ManualResetEvent(false);
            search.onOpelogSearchEnd += arg => { end = arg; done.Set(); };
            search.SetSearchParam(new[] { RecorderDatabase.Host, RecorderDatabase.Host }, 0,
                new ArrayList { "CAMERA_SELECT" }, new ArrayList(), new ArrayList());
            Assert.Equal(0, search.StartSearch(RecorderDatabase.From, RecorderDatabase.To));
            Assert.True(done.WaitOne(10000));
            Assert.Equal(1, end.Count);
            var item = XDocument.Parse(end.Result).Root.Elements("LogItem").Single();
            Assert.Equal("Cam42", (string)item.Attribute("Camera"));
        }
    }
}
