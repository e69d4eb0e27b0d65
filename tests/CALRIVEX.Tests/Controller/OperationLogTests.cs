using System;
using System.Collections;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using CALRIVEX.Lib.OpeLogSearch;
using CALRIVEX.Lib.OperationLog;
using Npgsql;
using Xunit;

namespace CALRIVEX.Tests
{
    // The controller writes its operations to the operation-log folder; the server takes the files
    // into topelog, where the operation-log search (021) finds them.
    [Collection("recorder db")]
    public class OperationLogTests
    {
        static string[] WrittenLines()
        {
            string file = Path.Combine(clsCtrlOpeLog.GetOpeLogFolderPath(), "OpeLog_" + DateTime.Now.ToString("yyyyMMdd", CultureInfo.InvariantCulture) + ".log");
            return File.ReadAllLines(file);
        }

        [Fact]
        public void WrittenOperationsAreFoundByTheOperationLogSearch()
        {
            clsCtrlOpeLog.Init("op9", "Operator Nine", "ctrl9", "Controller 9", "5");
            clsCtrlOpeLog.MonSep.MonPanel.Write(clsCtrlOpeLog.MonSep.MonPanel.OpeType.SelectMonitor, false, 12);
            clsCtrlOpeLog.Alarm.AlmPanel.Write(clsCtrlOpeLog.Alarm.AlmPanel.OpeType.AckButton, true, "71");
            string[] lines = WrittenLines().Skip(WrittenLines().Length - 2).ToArray();

            // What the server does with a sent file: one topelog row per line.
            using (var con = new NpgsqlConnection("Host=" + RecorderDatabase.Host + ";Database=ASC970DB;Username=TLProcess;Password=DB_PASSWORD_PLACEHOLDER"))
            {
                con.Open();
                new NpgsqlCommand("DELETE FROM topelog WHERE operator_id = 'op9'", con).ExecuteNonQuery();
                foreach (string line in lines)
                {
                    string[] f = line.Split('\t');
                    Assert.Equal(15, f.Length);
                    var cmd = new NpgsqlCommand("INSERT INTO topelog VALUES (@p0,@p1,@p2,@p3,@p4,@p5,@p6,@p7,@p8,@p9,@p10,@p11,@p12,@p13,@p14)", con);
                    for (int i = 0; i < 15; i++)
                    {
                        object v = i == 0 ? (object)DateTime.Parse(f[0], CultureInfo.InvariantCulture) : i == 3 ? (object)int.Parse(f[3]) : f[i];
                        cmd.Parameters.AddWithValue("p" + i, v);
                    }
                    cmd.ExecuteNonQuery();
                }
            }

            var search = new ClsOpeLogSearch();
            ClsOpeLogSearch.SearchEndArg end = null;
            var done = new ManualResetEvent(false);
            search.onOpelogSearchEnd += a => { end = a; done.Set(); };
            search.SetSearchParam(new[] { RecorderDatabase.Host, RecorderDatabase.Host }, 5, new ArrayList(), new ArrayList { "op9" }, new ArrayList());
            Assert.Equal(0, search.StartSearch(DateTime.Now.AddHours(-1), DateTime.Now.AddHours(1)));
            Assert.True(done.WaitOne(10000));

            var items = XDocument.Parse(end.Result).Root.Elements("LogItem").ToList();
            Assert.Equal(2, end.Count);
            var select = items.Single(i => (string)i.Attribute("OpeType") == "MonSep.MonPanel.SelectMonitor");
            Assert.Equal("12", (string)select.Attribute("Monitor"));
            Assert.Equal("Operator Nine", (string)select.Attribute("OpeName"));
            Assert.Equal("Controller 9", (string)select.Attribute("CtrlName"));
            Assert.Equal("OK", (string)select.Attribute("MsgID"));
            var ack = items.Single(i => (string)i.Attribute("OpeType") == "Alarm.AlmPanel.AckButton");
            Assert.Equal("71", (string)ack.Attribute("Param"));
            Assert.Equal("NG", (string)ack.Attribute("MsgID"));
        }

        [Fact]
        public void AFileThatCannotBeSentStaysForTheNextRound()
        {
            string folder = Path.Combine(Path.GetTempPath(), "cx2opelog_" + Guid.NewGuid().ToString("N"));
            try
            {
                new OpeLogFile { OperatorID = "op9" }.Write(folder, "OpeLog", "Other.OtherCont.Logout", false, "", "", "", "");
                // No FTP server answers on this machine.
                clsCtrlOpeLog.SetFtpTransmissionRemoteSetting("127.0.0.1", null);
                Assert.Equal(0, OpeLogFile.Transmit(folder));

                string kept = Assert.Single(Directory.GetFiles(folder));
                Assert.EndsWith(".sending", kept);
                Assert.Contains("Other.OtherCont.Logout", File.ReadAllText(kept));
                // The next operation starts a new file rather than writing into the one being sent.
                new OpeLogFile().Write(folder, "OpeLog", "Other.OtherCont.APPEXIT", false, "", "", "", "");
                Assert.Equal(2, Directory.GetFiles(folder).Length);
            }
            finally
            {
                Directory.Delete(folder, true);
            }
        }
    }
}
