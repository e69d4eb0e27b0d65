using System;
using System.Collections.Generic;
using log4net.Core;
using Solrovia.Diagnostics;
using Solrovia.Emcs.MessageBus;
using Solrovia.Messaging;

namespace Solrovia.ComponentState
{
    /// <summary>
    /// Gathers the state a component reports and holds its live log: the log lines at or above
    /// the live log level (Off until a management tool sets one) are kept, the last
    /// <see cref="LiveLogSize"/> of them, and shown with the component's extended state. Each
    /// component derives its own manager and adds its items.
    /// </summary>
    public class ComponentStateDefaultManager : ILiveLogger, IDisposable
    {
        public const int LiveLogSize = 200;

        private readonly object sync = new object();
        private readonly Queue<string> liveLog = new Queue<string>();
        private Level liveLogLevel = Level.Off;
        private CpuUsageMeter cpuUsageMeter;

        public ComponentStateDefaultManager()
        {
            MemoryMeter = new MemoryMeter();
        }

        public MemoryMeter MemoryMeter { get; private set; }

        /// <summary>Releases the CPU meter, if one was made.</summary>
        public void Dispose()
        {
            lock (sync)
            {
                if (cpuUsageMeter != null)
                    cpuUsageMeter.Dispose();
                cpuUsageMeter = null;
            }
        }

        /// <summary>Made on first use, since it starts sampling at once.</summary>
        public CpuUsageMeter CpuUsageMeter
        {
            get
            {
                lock (sync)
                    return cpuUsageMeter ?? (cpuUsageMeter = new CpuUsageMeter());
            }
        }

        public Level LiveLogLevel
        {
            get { return liveLogLevel; }
        }

        public ComponentStateItem GetState(ComponentStateItem.Mode mode)
        {
            return GetState(mode, default(BaseLogicalAddress), null);
        }

        /// <summary>
        /// The state the mode asks for; the component's own extended state holds its live log.
        /// </summary>
        public virtual ComponentStateItem GetState(ComponentStateItem.Mode mode, BaseLogicalAddress linkedService, object parameters)
        {
            var result = new ComponentStateItem(linkedService);
            if (mode == ComponentStateItem.Mode.Extended && linkedService.IsEmpty)
            {
                lock (sync)
                    result.SubItems.Add(new LiveLogInfo(liveLog.ToArray()));
            }
            return result;
        }

        /// <summary>Sets the live log level of this component.</summary>
        public virtual void SetLevel(BaseLogicalAddress service, Level level)
        {
            liveLogLevel = level ?? Level.Off;
        }

        public virtual void Log(Level messageLevel, string loggerName, string message)
        {
            if (!WhetherToLogMessage(messageLevel, loggerName))
                return;

            lock (sync)
            {
                liveLog.Enqueue(string.Format("{0:HH:mm:ss.fff} {1} {2} {3}", DateTime.UtcNow, messageLevel, loggerName, message));
                while (liveLog.Count > LiveLogSize)
                    liveLog.Dequeue();
            }
        }

        protected bool WhetherToLogMessage(Level messageLevel, string loggerName)
        {
            return messageLevel != null && liveLogLevel != Level.Off && messageLevel >= liveLogLevel;
        }
    }

    /// <summary>The last live log lines of a component.</summary>
    [Serializable]
    public class LiveLogInfo : IStateItem
    {
        public LiveLogInfo(string[] lines)
        {
            Lines = lines;
        }

        public string[] Lines { get; private set; }

        public string Name
        {
            get { return "Live log"; }
        }
    }
}
