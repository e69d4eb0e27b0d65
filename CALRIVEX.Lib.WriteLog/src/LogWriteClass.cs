/*
 * Writes timestamped log lines to a per-day file, but only when a logstart.dat control file beside
 * the application's data folder enables it. The constructor reads that file's first line, "Level:"
 * plus 1 to 3, to set the threshold, and fixes the file path as logs\ plus the base name plus the
 * two-digit day. OutputLog traces every message and writes those at or below the threshold to the
 * file. Writes are serialized by a named Mutex, so processes using the same base name share one
 * lock. The first line's timestamp decides whether the file is overwritten for a new month or
 * appended.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Deployment.Application;
using System.Globalization;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;       //Mutex

namespace CALRIVEX.Lib.WriteLog
{
    //ログ出力クラス
    ////////////////////////////////////////////////////////////////////////////////
    public class LogWriteClass : IDisposable
    {
        //定数宣言
        /////////////////////////////////////////////////////////////////////////////
        private const string LogStartDatFormat = "Level:";     //ログ開始ファイルのフォーマット
        /// <summary>
        /// The format and its formatted output are both 25 characters long, so the length of this
        /// constant is also used as the length of the timestamp prefix when the first line is read
        /// back.
        /// </summary>
        private const string LogTimeFormat = "yyyy/MM/dd HH:mm:ss.fffff";     //日付のフォーマット
        private const string LogStart = "LogStart";     //ログ開始
        private const string LogDeleteBecauseError = "The file was deleted because of the error."; //異常の状態からログファイルが削除された

        //変数宣言
        ////////////////////////////////////////////////////////////////////////////
        private bool flgOutPutLog;      //ログ出力選択
        /// <summary>
        /// The same value is both the file name prefix and the Mutex name.
        /// </summary>
        private string _logFileName;    //ログファイル名
        /// <summary>
        /// Stays at the default NONE (0) unless logstart.dat holds a valid level.
        /// </summary>
        private LogLevel _logLevel  ;   //ログレベル

        /// <summary>
        /// Always ends with a backslash; "logs\" is appended only when logging is enabled.
        /// </summary>
        private string logDirectory;    //ログファイル格納ディレクトリ
        /// <summary>
        /// The day is formatted as two digits, so the 5th gives "05", and the same name is reused
        /// every month.
        /// </summary>
        private string logDate;         //ログファイル設定日付
        private string logFileFullName; //ログファイル出力フルパス
        /// <summary>
        /// Captured before "logs\" is appended, so getToolLogDir returns the base data folder.
        /// </summary>
        private string tool_logDirectory;//作業報告書ファイル格納用ディレクトリ

        //排他制御用Mutex オブジェクト
        Mutex objMutex;

        //コンストラクタ(ログファイル名を受け取る)
        ////////////////////////////////////////////////////////////////////////////
        public LogWriteClass(string logFileName)
        {
            //ログファイル名の保持
            _logFileName = logFileName;

            string LogStartDatDirectory;    //ログ出力選択ファイル格納先ディレクトリ

            string deployDataDirectory = ClickOnceDataDirectory();
            if (deployDataDirectory != null) //System.Deploymentの参照を追加する必要があったからクリックワンスの場合は環境依存フォルダ
            {
                LogStartDatDirectory = deployDataDirectory;
                LogStartDatDirectory += "\\";
                logDirectory = deployDataDirectory;
                logDirectory += "\\";
            }
            else //NODeployの場合は一つ上の階層のフォルダ
            {
                LogStartDatDirectory = Application.UserAppDataPath;
                // UserAppDataPath ends in a version folder, so cutting at the version text keeps
                // the product folder together with its trailing backslash, which the
                // "logstart.dat" suffix relies on.
                LogStartDatDirectory = LogStartDatDirectory.Remove(LogStartDatDirectory.IndexOf(Application.ProductVersion));
                logDirectory = Application.UserAppDataPath;
                logDirectory = logDirectory.Remove(logDirectory.IndexOf(Application.ProductVersion));
            }
            tool_logDirectory = logDirectory;

            //ログ出力選択ファイル名の決定
            LogStartDatDirectory += "logstart.dat";
            // When the file is missing, or its line is too short or not a number, flgOutPutLog
            // keeps false and nothing is written to a file.
            if (File.Exists(LogStartDatDirectory))
            {//ファイルが存在する場合はログ出力
                using (StreamReader sr = new StreamReader(LogStartDatDirectory))
                {
                    //存在するファイルの1行目を読む
                    string logstartfile_row1 = sr.ReadLine();
                    sr.Close();

                    //ログ出力ファイル内の文字列が念のため
                    if (logstartfile_row1 != null && logstartfile_row1.Length >= LogStartDatFormat.Length)
                    {
                        string logLevel = logstartfile_row1;
                        // Only the prefix length is checked, not its text. For example, "Level:2"
                        // leaves "2", which selects DETAIL.
                        logLevel = logLevel.Remove(0, LogStartDatFormat.Length);

                        //みつけた文字列をInt型にパーズして判定
                        int logLevel_int;
                        if (int.TryParse(logLevel, out logLevel_int))
                        {
                            // 0 or any number outside 1 to 3 disables file output.
                            switch (logLevel_int)
                            { 
                                case ((int)LogLevel.NOMAL) :
                                case ((int)LogLevel.DETAIL) :
                                case ((int)LogLevel.DEVELOPER) :
                                    _logLevel = (LogLevel)logLevel_int; 
                                    flgOutPutLog = true;
                                    break;
                                default:
                                    flgOutPutLog = false;
                                    break;
                            }                            
                        }
                    }
                }
            }
            else
            {
                flgOutPutLog = false;
            }

            if (flgOutPutLog)
            {
                // The day is fixed here, so an instance kept past midnight goes on writing to the
                // earlier day's file. For example, "controller_log" created on the 7th writes
                // logs\controller_log07.log.
                logDirectory += "logs\\";
                logDate = DateTime.Now.Day.ToString("00");
                logFileFullName = logDirectory + _logFileName + logDate + ".log";
            }
        }

        // The ClickOnce data folder, or null when not network deployed. Mono ships an empty
        // System.Deployment: the type fails to load there, which means not deployed.
        private static string ClickOnceDataDirectory()
        {
            try
            {
                // The TypeLoadException is raised when NetworkDeployedDataDirectory is compiled,
                // which happens at this call, so it is caught here.
                return NetworkDeployedDataDirectory();
            }
            catch (TypeLoadException)
            {
                return null;
            }
        }

        /// <summary>
        /// NoInlining keeps the ApplicationDeployment reference out of the calling method, so a
        /// failed type load surfaces inside the try block.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private static string NetworkDeployedDataDirectory()
        {
            return ApplicationDeployment.IsNetworkDeployed ? ApplicationDeployment.CurrentDeployment.DataDirectory : null;
        }

        //ログ出力
        ////////////////////////////////////////////////////////////////////////////
        public void OutputLog(string strLog, LogLevel logLevel)
        {
            //デバッグ出力
            DateTime NowDate = DateTime.Now;
            // The trace line uses the current culture, while the file line below uses the
            // invariant culture.
            string LogMsg = NowDate.ToString(LogTimeFormat) + " " + strLog;
            Trace.WriteLine(LogMsg);

            // LogLevel values are compared by their numbers. A DEVELOPER message (3) is written
            // only at threshold 3, and a NONE or ALL message (0) is written at any enabled level.
            if ( flgOutPutLog && logLevel <= _logLevel )
            {
                //排他制御用Mutexの作成
                objMutex = new Mutex(false, _logFileName);

                string strLogTmp = DateTime.Now.ToString(LogTimeFormat, CultureInfo.InvariantCulture) + " " + strLog;

                opeOutputLog_File(strLogTmp);
                strLogTmp = null;

                objMutex.Close();
                objMutex = null;
            }
        }

        //ログファイル出力
        /////////////////////////////////////////////////////////////////////////////
        private void opeOutputLog_File(string strLog)
        {
            bool blnLocked = false;
            try
            {
                //ファイル初期化
                //ファイルStreamのインスタンス化
                if (objMutex.WaitOne(10000, false))
                {
                    blnLocked = true;

                    // A new file starts with a LogStart header. Its timestamp is what later
                    // decides whether the file is kept or overwritten.
                    if (!File.Exists(logFileFullName))
                    {
                        Directory.CreateDirectory(logDirectory);

                        //ファイル作成
                        using (StreamWriter sw = new StreamWriter(logFileFullName, false, System.Text.Encoding.Default))
                        {
                            sw.WriteLine(DateTime.Now.ToString(LogTimeFormat) + " " + LogStart);
                            sw.WriteLine(strLog);
                            sw.Close();
                        }
                    }
                    else
                    {
                        using (StreamReader sr = new StreamReader(logFileFullName))
                        {
                            //先頭行の日時を切り出し
                            string strTime = sr.ReadLine();
                            sr.Close();

                            if (strTime != null && strTime.Length >= LogTimeFormat.Length)
                            {
                                // The first line is cut to its timestamp. Shorter lines are passed
                                // to TryParse whole.
                                strTime = strTime.Remove(LogTimeFormat.Length);
                            }

                            DateTime dtTime;

                            // TryParse uses the current culture, so a header written with a
                            // different date separator can fail to parse and take the reset
                            // branch.
                            if (DateTime.TryParse(strTime, out dtTime))
                            {
                                //月が異なっている場合は新規ログ
                                if (dtTime.Month != DateTime.Now.Month)
                                {
                                    //日付によるログ出力
                                    using (StreamWriter sw = new StreamWriter(logFileFullName, false, System.Text.Encoding.Default))
                                    {

                                        sw.WriteLine(DateTime.Now.ToString(LogTimeFormat) + " " + LogStart);
                                        sw.WriteLine(strLog);
                                        sw.Close();

                                    }
                                }
                                else
                                {
                                    using (StreamWriter sw = new StreamWriter(logFileFullName, true, System.Text.Encoding.Default))
                                    {
                                        sw.WriteLine(strLog);
                                        sw.Close();
                                    }
                                }
                            }
                            else
                            { //上記の2つにマッチしない場合はログを削除して1からとりなおし
                                // A header that cannot be parsed causes the file to be recreated,
                                // with a line noting the deletion.
                                using (StreamWriter sw = new StreamWriter(logFileFullName, false, System.Text.Encoding.Default))
                                {
                                    sw.WriteLine(DateTime.Now.ToString(LogTimeFormat) + " " + LogStart);
                                    sw.WriteLine(DateTime.Now.ToString(LogTimeFormat) + " " + LogDeleteBecauseError);
                                    sw.WriteLine(strLog);
                                    sw.Close();
                                }
                            }
                            strTime = null;
                        }
                    }
                    // Released after the write (or in finally if the write fails), and only when WaitOne succeeded.
                    objMutex.ReleaseMutex();
                    // Cleared so that the finally block does not release the Mutex a second time.
                    blnLocked = false;
                }
            }
            catch { }
            finally
            {
                // Reached with true only when an exception was thrown after WaitOne succeeded. The
                // empty catch swallows that exception, so a failed write loses the message without
                // reaching the caller.
                if (blnLocked)
                {
                    objMutex.ReleaseMutex();
                }
                strLog = null;
            }
        }

        /// <summary>
        /// Nothing is held between calls, because the Mutex is opened and closed within each
        /// OutputLog.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Returns the data folder without the "logs\" subfolder, and it is set even when logging
        /// is disabled.
        /// </summary>
        public string getToolLogDir()
        {
            return tool_logDirectory;
        }
    }

    #region LogWriteClass::Public Class Event Arg
    //クラス外部に通知する引数
    public class myLogRecvArg : EventArgs
    {
        /// <summary>
        /// Carries a log message and its level to event handlers. Both values are read-only after
        /// construction.
        /// </summary>
        private string _mymes;    //内容
        private LogLevel _loglevel;     //ログレベル

        // コンストラクタ
        public myLogRecvArg(string mymes, LogLevel loglevel)
        {
            _mymes = mymes;
            _loglevel = loglevel;
        }
        //クラス外部へ通知するプロパティ1
        public string MyMes
        {
            get
            {
                return _mymes;
            }
        }
        //クラス外部へ通知するプロパティ2
        public LogLevel LogLevel
        {
            get
            {
                return _loglevel;
            }
        }
    }
    #endregion
    /// <summary>
    /// The numeric order is the threshold scale used by OutputLog.
    /// </summary>
    public enum LogLevel
    {
        /// <summary>
        /// logstart.dat cannot select NONE, so messages tagged NONE or ALL pass every enabled
        /// threshold.
        /// </summary>
        NONE = 0,
        NOMAL = 1,
        DETAIL = 2,
        DEVELOPER = 3,

        // Names the later callers (controller, monitor) use, mapped onto the three levels of
        // logstart.dat: written at every level, from level 1, from level 2, from level 3.
        ALL = NONE,
        ERROR = NOMAL, WARN = NOMAL, Fatal = NOMAL, System = NOMAL, LogLevel1 = NOMAL,
        INFO = DETAIL, Information = DETAIL, FLOW = DETAIL,
        DEBUG = DEVELOPER, Debug = DEVELOPER, TRACE = DEVELOPER, LogLevel3 = DEVELOPER,
    }
}
