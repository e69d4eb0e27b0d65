/*
 * Receives a log message together with its log4net Level and logger name.
 */
using log4net.Core;

namespace Solrovia.Diagnostics
{
    public interface ILiveLogger
    {
        void Log(Level messageLevel, string loggerName, string message);
    }
}
