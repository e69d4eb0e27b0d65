/*
 * Routes log messages for one monitor window to a LogWriteClass writer whose file name is chosen
 * from the window number, and caches the tool log directory once at construction. Each OutputLog
 * call builds a fresh writer, writes and disposes it, so no writer is held between calls. Window
 * numbers 2 to 4 map to their own file names; any other value, including the default 0, uses the
 * first file name.
 */
using CALRIVEX.Lib.WriteLog;

namespace CALRIVEX.monitor.WriteLog
{
    /// <summary>
    /// ともログを出力するクラス
    /// </summary>
    public class ClsOutputLog
    {
        /// <summary>
        ///Toolログのディレクトリを格納する
        /// </summary>
        private string tool_LogDir;

        /// <summary>
        /// Fixed at construction; selects the log file name for every later write.
        /// </summary>
        private int MonitorWindowNumber;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="monitorWindowNumber">モニタウィンド番号</param>
        public ClsOutputLog(int monitorWindowNumber = 0)
        {
            // Must be assigned before GetLogFileName is called on the next line.
            MonitorWindowNumber = monitorWindowNumber;

            LogWriteClass logWB = new LogWriteClass(GetLogFileName(MonitorWindowNumber));
            // Read once here, so getToolLogDir needs no writer of its own.
            tool_LogDir = logWB.getToolLogDir();
            logWB = null;
        }

        /// <summary>
        /// 出力ログ
        /// </summary>
        /// <param name="strLog">出力内容</param>
        /// <param name="logLevel">ログレベル</param>
        public void OutputLog(string strLog, LogLevel logLevel)
        {
            LogWriteClass logWB = new LogWriteClass(GetLogFileName(MonitorWindowNumber));
            logWB.OutputLog(strLog, logLevel);

            // Disposing after each write means every call opens the writer anew.
            logWB.Dispose();
            logWB = null;
        }

        /// <summary>
        /// Toolログのディレクトリを返す
        /// </summary>
        /// <returns>ログディレクトリ</returns>
        public string getToolLogDir()
        {
            // Returns the value cached by the constructor; it is not re-read.
            return tool_LogDir;
        }

        /// <summary>
        /// ログファイル名列挙処理
        /// </summary>
        /// <param name="monitorWindowNumber">モニタウインドー番号</param>
        /// <returns>ログファイル名</returns>
        private string GetLogFileName(int monitorWindowNumber)
        {
            string tmpLogFileName = "";

            // Example: 3 gives "monitor3_log", while 0, 1, 5 or a negative number all fall to the
            // default "monitor1_log".
            switch (monitorWindowNumber)
            {
                case 2:
                    tmpLogFileName = "monitor2_log";
                    break;
                case 3:
                    tmpLogFileName = "monitor3_log";
                    break;
                case 4:
                    tmpLogFileName = "monitor4_log";
                    break;
                default:
                    tmpLogFileName = "monitor1_log";
                    break;
            }

            return tmpLogFileName;
        }
    }
}
