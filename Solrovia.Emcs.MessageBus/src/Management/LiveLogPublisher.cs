using System;
using System.Collections.Generic;
using log4net.Core;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;

namespace Solrovia.Management
{
    /// <summary>
    /// Writes the live log lines the server components send to the message bus into the message
    /// bus's log, one logger per component ("LiveLog.system,type,id"), at the level of the line.
    /// </summary>
    public static class LiveLogPublisher
    {
        private static readonly object sync = new object();
        private static readonly Dictionary<BaseLogicalAddress, SolroviaLogger> loggers = new Dictionary<BaseLogicalAddress, SolroviaLogger>();

        public static void Log(BaseLogicalAddress component, DateTime timeStamp, Level level, string message)
        {
            SolroviaLogger logger;
            lock (sync)
            {
                if (!loggers.TryGetValue(component, out logger))
                    loggers[component] = logger = SolroviaLogger.GetLogger("LiveLog." + component);
            }

            var line = string.Format("{0:HH:mm:ss.fff} {1}", timeStamp, message);
            if (level >= Level.Error)
                logger.Error(line);
            else if (level >= Level.Warn)
                logger.Warn(line);
            else if (level >= Level.Info)
                logger.Info(line);
            else
                logger.Debug(line);
        }

        /// <summary>Forgets the logger of a component that went offline.</summary>
        public static void DestroyInstance(BaseLogicalAddress component)
        {
            lock (sync)
                loggers.Remove(component);
        }
    }
}
