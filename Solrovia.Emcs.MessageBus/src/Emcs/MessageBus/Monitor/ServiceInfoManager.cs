using System.Diagnostics.CodeAnalysis;
using System.Diagnostics;
using System.Reflection;
using Solrovia.Diagnostics;
using Solrovia.Management;
using Solrovia.Messaging;
using Solrovia.Threading;
using Solrovia.Threading.Processor;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using Solrovia.Emcs.MessageBus.Interfaces;
using Solrovia.Server.ActiveActive;
using Solrovia.ComponentState;
using Solrovia.Utilities;
using log4net.Core;

namespace Solrovia.Emcs.MessageBus.Monitor
{
    /// <summary>
    /// For tracking calls and delays across EMCS services.
    /// 
    /// Workflow is:
    /// Service-> MessageBusListener.NotifyReportReceived (one for each service instance)
    /// -> ServiceInfoManager.NotifyReportReceived ->
    /// ServiceEntry.Update (one for each service type)
    /// 
    /// Each ServiceEntry aggregates reports for a service instance.
    /// Timer in ServiceEntry expiring triggers a signal to active service instance
    /// and re-started.
    /// Then, when GetStatData is called in ServiceEntry, an average is returned
    /// for all service instances registered for that service entry.
    /// 
    /// Timings are buffered for one hour.
    /// </summary>
    public class ServiceInfoManager : IDisposable
    {
        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType, null);

        /// <summary>
        /// Individual service instance handler.  The service will
        /// already have been instantiated on registration.
        /// </summary>
        private class ServiceEntry : IDisposable
        {
            private readonly SyncContextProcessor processor;

            /// <summary>
            /// Interval for recalculation of timing offset for this instance
            /// </summary>
            private const int TIMER_INTERVAL = 10000;
            private Timer timer;

            /// <summary>
            /// Timings are no longer used once the last sample is older than this period
            /// </summary>
            private const int AVERAGING_PERIOD = 500000;

            private readonly BaseLogicalAddress address;

            private IServiceStatusReportCallback callback;

            /// <summary>
            /// Time (UTC) of last COMPONENT LastReportReceivedTimeStamp received
            /// (used to subtract from received call time)
            /// </summary>
            private DateTime lastReportServiceUtcTime;

            /// <summary>
            /// Time (UTC) of last COMPONENT Call report received by BusMonitor
            /// (used to subtract from sent call time)
            /// </summary>
            private DateTime lastReportCollectorUtcTime;

            private uint numOneWayCalls;

            private uint numTwoWayCalls;

            private SystemStateInfo.MemoryStatus memoryStatus;
            private int? cpuUsage;

            private readonly IList<ServiceStatSample> statData = new List<ServiceStatSample>();


            private DateTime lastGetStatData = DateTime.Now; //init to 'now' time

            public ServiceEntry(BaseLogicalAddress address)
            {
                this.address = address;

                processor = new SyncContextProcessor(GetType().Name + " " + address.ToString());
                processor.StartProcessing();

                //timer with regular callback keeps activity with service instances
                //to determine timing offset to be added to service send times
                startTimer();
            }

            /// <summary>
            /// A Lock is not required around draining the notification (i.e. the thread arguments)
            /// as it is currently known that notifications will be received (by the
            /// bus monitor); it is only a matter of which of the (client) service instances
            /// will be used;
            /// a possible flaw still exists, however, because the client internally hops between the message bus
            /// instances in its report callback, and not even in a consistent sequence
            /// </summary>
            public void Update(
                InterComponentCallsInfo callsInfo,
                SystemStateInfo systemStateInfo,
                DateTime lastReportServiceUtcTimeArg,
                DateTime lastReportCollectorUtcTimeArg,
                IServiceStatusReportCallback callbackArg)
            {
                // Send blocks until the entry's processor has run the delegate, so these fields
                // change only on that thread, in turn with the timer's sampling and the
                // GetStatData reads.
                processor.Send(delegate
                {
                    /// will only have calls info in the status report if latency is greater than
                    /// the LocalComponentMinLatencyInMs threshold
                    if (callsInfo != null)
                    {
                        // Counts add up between GetStatData calls and go back to zero on each
                        // successful call. The sums are unsigned 32-bit and unchecked, so they
                        // wrap past uint.MaxValue.
                        numOneWayCalls += callsInfo.NumOneWayCalls;
                        numTwoWayCalls += callsInfo.NumTwoWayCalls;
                    }

                    if (systemStateInfo != null)
                    {
                        memoryStatus = new SystemStateInfo.MemoryStatus(systemStateInfo.MemoryStatusInfo);
                        cpuUsage = systemStateInfo.CpuUsage;
                    }

                    // Both times are overwritten on each report. The timer pairs the latest values
                    // to work out latency, so a sample always uses the newest report.
                    lastReportServiceUtcTime = lastReportServiceUtcTimeArg;
                    lastReportCollectorUtcTime = lastReportCollectorUtcTimeArg;
                    callback = callbackArg;
                });
            }

            public bool GetStatData(out InterComponentInfo interComponentInfo)
            {
                var rc = false;
                var latencyVar = 0U;
                var deltaVar = 0;
                var numOneWayCallsVar = 0U;
                var numTwoWayCallsVar = 0U;

                processor.Send(delegate
                {
                    /// Checks the last sample taken to determine clock sync is not too old
                    /// Both need valid OR old timing samples, and old call counts to be available
                    if (!statData.Any() ||
                        (DateTime.UtcNow - statData.Last().TimeStamp).TotalMilliseconds > AVERAGING_PERIOD)
                    {
                        // Reached when no sample exists or the newest is older than
                        // AVERAGING_PERIOD (500000 ms, about 8 min 20 s). That happens when the
                        // timer has stopped adding samples, e.g. with no callback or only negative
                        // latencies.
                        log.WarnFormat("{0}: cannot perform request ({1})", address,
                                       statData.Any()
                                           ? "last sample stamped " +
                                             statData.Last().TimeStamp.ToString("hh:mm:ss") + " (too long ago)"
                                           : "no stat data");
                        // Leaving here keeps rc false, so the caller gets null and the call counts
                        // are kept for the next attempt.
                        return;
                    }

                    /// Cannot count calls made to a service while client is inactive, in case
                    /// a restart of the service is ongoing
                    if (callback == null)
                    {
                        log.WarnFormat("{0}: cannot perform request (service inactive)", address);
                        return;
                    }

                    /// Work out arithmetic average of times
                    var totalLatency = 0U;
                    var totalDelta = 0;
                    var count = 0U;
                    // All buffered samples are averaged, up to one hour of them, not just those
                    // within AVERAGING_PERIOD.
                    for (var i = statData.Count - 1; i >= 0; i--)
                    {
                        var s = statData[i];
                        totalLatency += s.Latency;
                        totalDelta += s.Delta;
                        count++;
                    }

                    // count is at least 1 here because statData was checked to be non-empty.
                    latencyVar = totalLatency / count;
                    // int divided by uint is done in long, so negative deltas keep their sign. For
                    // example, -30 / 3 = -10.
                    deltaVar = (int) (totalDelta / count);

                    // convert to calls per minute
                    var now = DateTime.Now;
                    // Local time is used on both sides, matching the initial value of
                    // lastGetStatData.
                    var deltaMinutes = (now - lastGetStatData).TotalMinutes;
                    // Below 0.01 minutes (0.6 s) the rates stay 0 rather than dividing by a tiny
                    // interval. For example, 120 calls over 2 minutes gives 60 per minute.
                    if (deltaMinutes >= 0.01)
                    {
                        numOneWayCallsVar = (uint) (numOneWayCalls/deltaMinutes);
                        numTwoWayCallsVar = (uint) (numTwoWayCalls/deltaMinutes);
                    }

                    // Counts restart after every successful read, so each rate covers only the
                    // time since the previous read.
                    numOneWayCalls = numTwoWayCalls = 0;

                    lastGetStatData = now;
                    rc = true;
                });

                // Output is null whenever rc is false.
                interComponentInfo = rc
                                         ? new InterComponentInfo(
                                               new InterComponentTimingInfo(latencyVar, deltaVar),
                                               new InterComponentCallsInfo(numOneWayCallsVar, numTwoWayCallsVar))
                                         : null;
                return rc;
            }

            public void GetStatData(out SystemStateInfo systemStateInfo)
            {
                // Arrived at this by iteration and this module is not performance critical
                SystemStateInfo.MemoryStatus memoryStatusVar = null;
                int? cpuUsageVar = null;

                processor.Send(delegate
                                   {
                                       // Copied so the caller's object doesn't share state with
                                       // later updates.
                                       memoryStatusVar = new SystemStateInfo.MemoryStatus(memoryStatus);
                                       cpuUsageVar = cpuUsage;
                                   });

                systemStateInfo = new SystemStateInfo(memoryStatusVar, cpuUsageVar);
            }

            /// <summary>
            /// Also updates the config log level (see NotifyClientStartedEx)
            /// </summary>
            public void SetLiveLogLevel(Level level)
            {
                processor.Send(delegate
                                   {
                                       // Runs on the entry's processor, so it uses the callback
                                       // last stored by Update or cleared by NotifyClientInactive.
                                       if (callback != null)
                                           callback.SetLiveLogLevel(level);
                                   });
            }

            public void GetLogLevel(out Level logLevel)
            {
                // Returned as is if the delegate doesn't assign a level.
                Level logLevelVar = Level.Debug;

                processor.Send(delegate
                                   {
                                       logLevelVar = callback.GetLogLevel();
                                   });

                logLevel = logLevelVar;
            }

            public void SetLogLevel(Level level)
            {
                processor.Send(delegate
                                   {
                                       if (callback != null)
                                           callback.SetLogLevel(level);
                                   });
            }

            /// <summary>
            /// Can be notified by the emcsapi module - the client calls this method on a socket fault
            /// on its service instance
            /// </summary>
            public void NotifyClientInactive()
            {
                // Only the callback is dropped. Buffered samples and counts are kept, and the next
                // Update restores the callback.
                callback = null;
            }

            private void timerCallback(object state)
            {
                // Post queues the work and does not block the timer thread. Sampling then runs in
                // turn with Update and the reads.
                processor.Post(delegate
                {
                    if (callback == null)
                    {
                        return;
                    }

                    // reference time for cleaning up old entries
                    var t = DateTime.UtcNow;

                    // Get delta between our clock and remote client's clock
                    try
                    {
                        // If the time delta can't be fetched, the outer catch treats the client as
                        // gone and clears the callback.
                        var delta = ComponentStateTools.GetComponentTimeDelta(callback.Sync, address);
                        try
                        {
                            // and buffer (capped length list)
                            var latency =
                                (int) (lastReportCollectorUtcTime - lastReportServiceUtcTime).TotalMilliseconds + delta;
                            // Negative results are dropped because samples store latency as uint.
                            if (latency >= 0)
                                statData.Add(new ServiceStatSample((uint) latency, delta));

                            // clean up old entries
                            while (statData.Any())
                            {
                                // Samples are appended in time order, so the oldest is first.
                                // Removal stops at the first sample within HISTORY_SIZE (one
                                // hour).
                                if ((t - statData.First().TimeStamp).TotalMilliseconds <= HISTORY_SIZE)
                                {
                                    break;
                                }
                                statData.RemoveAt(0);
                            }
                        }
                            // variable will be null when reporting process has stopped
                        catch
                        {
                        }
                    }
                    catch
                    {
                        // With the callback null, later ticks skip sampling and GetStatData
                        // refuses until Update supplies a callback again.
                        NotifyClientInactive();
                    }
                });
            }


            public override string ToString()
            {
                var sb = new StringBuilder();
                sb.AppendFormat("NumOneWayCalls={0}", numOneWayCalls);
                sb.AppendFormat(" NumTwoWayCalls={0}", numTwoWayCalls);
                sb.AppendFormat(" LastReportServiceUtcTime={0:hh:mm:ss}", lastReportServiceUtcTime);
                sb.AppendFormat(" LastReportCollectorUtcTime={0:hh:mm:ss} ", lastReportCollectorUtcTime);
                foreach (var s in statData)
                    sb.AppendFormat("{0}; ", s);
                return sb.ToString();
            }

            private void startTimer()
            {
                // First tick after 10 s, then every 10 s. This gives at most 360 samples inside
                // the one-hour history.
                timer = new Timer(timerCallback, null, TIMER_INTERVAL, TIMER_INTERVAL);
            }

            private void killTimer()
            {
                Disposer.DisposeAndSetToNull(ref timer);
            }

            #region IDisposable members

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }

            [SuppressMessage("Microsoft.Usage", "CA2213:DisposableFieldsShouldBeDisposed", MessageId = "timer")]
            protected virtual void Dispose(bool disposing)
            {
                // The finalizer path does nothing, since the timer and processor may already have
                // been finalized.
                if (!disposing)
                    return;

                // The timer is stopped first so that it stops posting work to the processor that
                // is shut down next.
                killTimer();

                /// The callback is not disposed since it is owned by the service that
                /// implements its interface as listener
                if (processor != null)
                {
                    processor.StopProcessing();
                    processor.Dispose();
                }
            }

            [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
            ~ServiceEntry()
            {
                Dispose(false);
                DebuggingAsserter<ServiceEntry>.DisplayAlertIfDebuggee(this);
            }

            #endregion
        }

        /// <summary>
        /// Manages statistics data (latency, clock deltas) for this component instance.
        /// </summary>
        private class ServiceStatSample
        {
            #region Constructors

            public ServiceStatSample(uint latency, int delta)
            {
                // Stamped in UTC at creation. Age checks and the history cleanup compare against
                // DateTime.UtcNow.
                TimeStamp = DateTime.UtcNow;
                Latency = latency;
                Delta = delta;
            }

            #endregion

            #region Object Model

            /// <value>
            /// Time stamp for when the sample was taken.
            /// Arguable that this information needs to be conveyed to instances
            /// of this object, i.e. encapsulate it in a class.
            /// </value>
            public DateTime TimeStamp { get; private set; }

            public uint Latency { get; private set; }

            public int Delta { get; private set; }

            public override string ToString()
            {
                return string.Format("{0:hh:mm:ss}, latency={1} delta={2}", TimeStamp, Latency, Delta);
            }

            #endregion

        }

        private readonly SyncContextProcessor processor;
        private readonly IServerPingComponent pingComponent;

        #region Data

        /// <summary>
        /// Timing samples older than this (one hour, in milliseconds) are removed
        /// </summary>
        private const int HISTORY_SIZE = 3600000;

        /// <summary>
        /// (Inactive clients/stopped services are never removed from this list.)
        /// </summary>
        private readonly IDictionary<BaseLogicalAddress, ServiceEntry> cache =
            new Dictionary<BaseLogicalAddress, ServiceEntry>();

        #endregion

        #region Constructors

        public ServiceInfoManager(IServerPingComponent pingComponent)
        {
            this.pingComponent = pingComponent;

            // pingComponent may be null. Then clients are marked inactive only when the time delta
            // can't be fetched.
            if (this.pingComponent != null)
                this.pingComponent.ClientInactive += pingComponent_ClientInactive;

            processor = new SyncContextProcessor(GetType().Name);
            processor.StartProcessing();
        }

        #endregion



        /// <summary>
        /// Client is having a status report method called back.
        /// Records the arrival of the report and callback details.
        /// Used by IComponentService API's. Periodic timer periodically
        /// will call callback WITHOUT a status report. The reception
        /// of the report (without status) won't affect the timing buffer,
        /// since that only recorded latency and delta.
        /// </summary>
        /// <param name="serviceStatusInfo">can be null</param>
        public void NotifyReportReceived(
            ServiceStatus serviceStatus,
            InterComponentCallsInfo callsInfo,
            SystemStateInfo serviceStatusInfo,
            DateTime serviceTimeStamp,
            IServiceStatusReportCallback callback)
        {
            // Arguments are packed into one tuple because the processor passes a single object.
            // The entry is created or updated later, on the processor thread.
            processor.Post(notifyReportReceived,
                           new Tuple<ServiceStatus, InterComponentCallsInfo, SystemStateInfo, DateTime,
                               IServiceStatusReportCallback>(
                               serviceStatus, callsInfo, serviceStatusInfo, serviceTimeStamp, callback));
        }


        /// <summary>
        /// Used by IComponentStatus2 API
        /// Maintains a record of when the call happens and what timings
        /// were available around then (owing to the fact that the called service
        /// can refresh its sampled timings doing into a changing cache of
        /// timings)
        /// </summary>
        public bool GetStatData(BaseLogicalAddress serviceAddress, out InterComponentInfo interComponentInfo)
        {
            var rc = false;

            InterComponentInfo interComponentInfoVar = null;

            // Waits for the result. The entry's own GetStatData then blocks on its processor too,
            // so two processors are waited on in sequence.
            processor.Send(delegate
                               {
                                   ServiceEntry e;
                                   if (cache.TryGetValue(serviceAddress, out e))
                                   {
                                       // Returns false, with null info, both for an unknown
                                       // address and when the entry refuses.
                                       rc = e.GetStatData(out interComponentInfoVar);
                                   }
                               });
            interComponentInfo = interComponentInfoVar;
            return rc;
        }

        public bool GetStatData(BaseLogicalAddress serviceAddress, out SystemStateInfo systemStateInfo)
        {
            var rc = false;

            SystemStateInfo systemStateInfoVar = null;

            processor.Send(delegate
                               {
                                   ServiceEntry e;
                                   if (cache.TryGetValue(serviceAddress, out e))
                                   {
                                       // An entry that exists always yields a SystemStateInfo,
                                       // even if no system state has been reported yet.
                                       e.GetStatData(out systemStateInfoVar);
                                       rc = true;
                                   }
                               });

            systemStateInfo = systemStateInfoVar;
            return rc;
        }

        /// <summary>
        /// Log in service instance;
        /// Update to config log level
        /// </summary>
        public void SetLiveLogLevel(BaseLogicalAddress address, Level level)
        {
            log.InfoFormat("Setting live log level of {0} to {1}", address, level.DisplayName);

            processor.Send(delegate
                               {
                                   ServiceEntry e;
                                   // An unknown address is skipped without any notice beyond the
                                   // log line above.
                                   if (cache.TryGetValue(address, out e)) e.SetLiveLogLevel(level);
                               });
        }

        public bool GetLogLevel(BaseLogicalAddress address, out Level logLevel)
        {
            var rc = false;

            var logLevelVar = Level.Debug;

            processor.Send(delegate
                               {
                                   ServiceEntry e;
                                   if (cache.TryGetValue(address, out e))
                                   {
                                       // Without a matching entry, rc stays false and logLevel
                                       // stays Debug.
                                       e.GetLogLevel(out logLevelVar);
                                       rc = true;
                                   }
                               });

            logLevel = logLevelVar;
            return rc;
        }

        public void SetLogLevel(BaseLogicalAddress address, Level level)
        {
            log.InfoFormat("Setting config log level of {0} to {1}", address, level.DisplayName);

            processor.Send(delegate
                               {
                                   ServiceEntry e;
                                   if (cache.TryGetValue(address, out e)) e.SetLogLevel(level);
                               });
        }

        /// <summary>
        /// This service's channel has faulted; so probably has the client's.
        /// So stop trying to callback the client.
        /// </summary>
        private void pingComponent_ClientInactive(object sender, BaseLogicalAddress address)
        {
            log.WarnFormat("Client {0} inactive", address);

            /// Propagate to the relevant service
            processor.Send(delegate
                               {
                                   ServiceEntry e;
                                   if (cache.TryGetValue(address, out e)) e.NotifyClientInactive();
                               });
        }

        #region IDisposable Pattern

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposing)
                return;

            // Entries are disposed but left in the cache, so the manager must not be used after
            // Dispose.
            foreach (var s in cache.Values)
                s.Dispose();

            // Unsubscribing here stops the ping component from keeping this manager alive or
            // calling into it after disposal.
            if (pingComponent != null)
                pingComponent.ClientInactive -= pingComponent_ClientInactive;

            if (processor != null)
            {
                processor.StopProcessing();
                processor.Dispose();
            }
        }

        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~ServiceInfoManager()
        {
            Dispose(false);
            DebuggingAsserter<ServiceInfoManager>.DisplayAlertIfDebuggee(this);
        }

        #endregion
        #region Processor Methods

        /// <summary>
        /// Entry for a service instance (=isEntityOf). There is one entry per service code (address.
        /// In ServiceInfoManager.NotifyReportReceived, if this service is already registered, the arguments
        /// are used to update the service entry
        /// </summary>
        private void notifyReportReceived(object parameters)
        {
            // Only this method consumes the tuple posted by NotifyReportReceived, so the cast
            // matches the Post call.
            var e =
                parameters as
                Tuple<ServiceStatus, InterComponentCallsInfo, SystemStateInfo, DateTime, IServiceStatusReportCallback>;
            Debug.Assert(e != null);

            ServiceEntry entry;
            // Entries are keyed by the component address in the status. The first report from an
            // address creates the entry, which starts its own timer and processor.
            if (!cache.TryGetValue(e.Item1.Component, out entry))
            {
                entry = new ServiceEntry(e.Item1.Component);
                cache.Add(e.Item1.Component, entry);
            }
            // The bus time is taken when the queued report is handled, so time spent waiting on
            // this processor counts toward latency.
            entry.Update(e.Item2, e.Item3, e.Item4, DateTime.UtcNow, e.Item5);
        }

        #endregion
    }
}
