using System;
using System.IO;
using System.Windows.Forms;
using CALRIVEX.Lib.WriteLog;
using Xunit;

namespace CALRIVEX.Tests
{
    [Collection("logstart")]
    public class WriteLogTests
    {
        // The folder LogWriteClass reads logstart.dat from and writes its logs under.
        static string BaseDir()
        {
            string dir = Application.UserAppDataPath;
            return dir.Remove(dir.IndexOf(Application.ProductVersion));
        }

        static string LogFile(string name)
        {
            return BaseDir() + "logs\\" + name + DateTime.Now.Day.ToString("00") + ".log";
        }

        static void StartLogging(string level)
        {
            Directory.CreateDirectory(BaseDir());
            File.WriteAllText(BaseDir() + "logstart.dat", "Level:" + level + "\n");
        }

        [Fact]
        public void LineAtOrBelowTheConfiguredLevelIsWrittenToTheDailyFile()
        {
            StartLogging("2");
            File.Delete(LogFile("unit_log"));
            using (var log = new LogWriteClass("unit_log"))
            {
                log.OutputLog("written", LogLevel.INFO);
                log.OutputLog("too detailed", LogLevel.DEBUG);
            }
            string text = File.ReadAllText(LogFile("unit_log"));
            Assert.Contains("LogStart", text);
            Assert.Contains(" written", text);
            Assert.DoesNotContain("too detailed", text);
        }

        [Fact]
        public void NothingIsWrittenWithoutLogstart()
        {
            Directory.CreateDirectory(BaseDir());
            File.Delete(BaseDir() + "logstart.dat");
            File.Delete(LogFile("unit_log"));
            new LogWriteClass("unit_log").OutputLog("dropped", LogLevel.ALL);
            Assert.False(File.Exists(LogFile("unit_log")));
        }

        [Fact]
        public void ControllerAndMonitorWrappersWriteTheirOwnFiles()
        {
            StartLogging("3");
            File.Delete(LogFile("controller_log"));
            File.Delete(LogFile("monitor2_log"));
            new CALRIVEX.control.GUI.WriteLog.ClsOutputCtrLog().OutputLog("from controller", LogLevel.ERROR);
            new CALRIVEX.monitor.WriteLog.ClsOutputLog(2).OutputLog("from monitor", LogLevel.TRACE);
            Assert.Contains("from controller", File.ReadAllText(LogFile("controller_log")));
            Assert.Contains("from monitor", File.ReadAllText(LogFile("monitor2_log")));
        }

        // 033 LogWriteClass: an empty log file, e.g. after a partial write, has no
        // first line to read a date from.
        [Fact]
        public void AnEmptyLogFileIsStartedAgainWithTheLine()
        {
            StartLogging("2");
            Directory.CreateDirectory(BaseDir() + "logs\\");
            File.WriteAllText(LogFile("unit_log"), "");
            using (var log = new LogWriteClass("unit_log"))
            {
                log.OutputLog("after an empty file", LogLevel.INFO);
            }
            string text = File.ReadAllText(LogFile("unit_log"));
            Assert.Contains("LogStart", text);
            Assert.Contains(" after an empty file", text);
        }
    }
}
