/*
 * Holds the fixed base names passed to LogWriteClass, one per monitor and one for the controller,
 * which become the log file prefix and the mutex name.
 */
namespace CALRIVEX.Lib.WriteLog
{
    public class LogFileName
    {
        public const string STR_MONITOR_LOG_FILE_NAME_1 = "monitor1_log";
        public const string STR_MONITOR_LOG_FILE_NSME_2 = "monitor2_log";
        public const string STR_MONITOR_LOG_FILE_NSME_3 = "monitor3_log";
        public const string STR_MONITOR_LOG_FILE_NSME_4 = "monitor4_log";
        public const string STR_CONTROL_LOG_FILE_NAME = "controller_log";

        /// <summary>
        /// The private constructor stops instances, so the class is only a holder for its
        /// constants.
        /// </summary>
        private LogFileName()
        {
        }
    }
}
