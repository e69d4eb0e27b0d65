/*
 * Per-port performance counters and error logging for the protocol service.
 * PortPerformanceCategoryBase is an abstract counter category named Solrovia.ProtocolService whose
 * subclasses supply the counter names, and CreateCounterInstance wraps it in a
 * PortPerformanceCategory for one port. That object copies the names once, updates counters only
 * on its own port instance and only while the category is enabled, logs and tallies errors, and
 * forwards critical errors to an ICriticalPerfCategory. Its counter and error-logging methods
 * catch their own exceptions, so failures there are logged instead of thrown.
 */
using System;
using System.Diagnostics;
using Solrovia.Diagnostics;
using Solrovia.Emcs.Configuration;
using System.Reflection;
using log4net.Core;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public abstract class PortPerformanceCategoryBase : PerfCounterCategoryBase, IPortPerformanceCategory
    {
        /// <summary>
        /// Passing this lets the per-port object read this subclass's counter names and update
        /// counters through this category.
        /// </summary>
        public IPortPerformanceCounters CreateCounterInstance(int portNumber, ICriticalPerfCategory criticalCounters)
        {
            return new PortPerformanceCategory(
                portNumber
                , this
                , criticalCounters
                );
        }

        public override string CategoryName
        {
            get
            {
                return "Solrovia.ProtocolService";
            }
        }

        public void ResetAllCounters()
        {
            // Sets every counter listed in CounterCreationData to zero in its single-instance
            // form; the overload below does the same for one named instance such as Port3.
            foreach (CounterCreationData cd in this.CounterCreationData)
            {
                base.SetRawValue(cd.CounterName, PerfCounterInstanceType.SingleInstance, 0);
            }
        }

        public void ResetAllCounters(string instanceName)
        {
            foreach (CounterCreationData cd in this.CounterCreationData)
            {
                base.SetRawValue(cd.CounterName, instanceName, 0);
            }
        }

        public abstract string BytesReceivedCounterName{ get;}
        public abstract string BytesSentCounterName { get; }

        /// <summary>
        /// Null by default; IncrementCounter ignores null or empty names, so subclasses without
        /// message counters can leave these as they are.
        /// </summary>
        public virtual string MessagesReceivedCounterName { get { return null; } }
        public virtual string MessagesSentCounterName { get { return null; } }

        public abstract string ReadErrorCounterName { get; }
        public abstract string WriteErrorCounterName { get; }
        public abstract string OtherErrorCounterName { get; }

        protected PortPerformanceCategoryBase(bool initialize) : base(initialize) 
        { }

        /// <summary>
        /// Enablement is taken from the current protocol service configuration.
        /// </summary>
        protected override bool? GetEnabled()
        {
            return ProtocolServiceConfigurationMonitor.Current.PerformanceCounterEnabled;
        }
    }

    public class PortPerformanceCategory : IPortPerformanceCounters
    {
        /// <summary>
        /// False when no category was supplied, as with the port-number-only constructor, or when
        /// the category reports itself disabled; every counter update checks this first.
        /// </summary>
        public bool UsePerformanceCounters
        {
            get { return performanceCounters != null && performanceCounters.Enabled; }
        }

        private readonly PortPerformanceCategoryBase performanceCounters;
        private readonly ICriticalPerfCategory criticalCounters;
        private long numberOfErrors;
        private long numberOfSeriousErrors;
        private string instanceName;

        public PortPerformanceCategory(
              int portNumber
            , PortPerformanceCategoryBase performanceCounters
            , ICriticalPerfCategory criticalCounters
            )
        {
            // Every counter update targets this instance name; port 3 gives Port3.
            instanceName = ("Port" + portNumber);
            this.performanceCounters = performanceCounters;
            this.criticalCounters = criticalCounters;
            // Names are copied once here; without a category they stay null and counter updates
            // are skipped.
            if (performanceCounters != null)
            {
                bytesReceivedCounterName = performanceCounters.BytesReceivedCounterName;
                bytesSentCounterName = performanceCounters.BytesSentCounterName;
                messagesReceivedCounterName = performanceCounters.MessagesReceivedCounterName;
                messagesSentCounterName = performanceCounters.MessagesSentCounterName;
                readErrorCounterName = performanceCounters.ReadErrorCounterName;
                writeErrorCounterName = performanceCounters.WriteErrorCounterName;
                otherErrorCounterName = performanceCounters.OtherErrorCounterName;
            }
        }

        /// <summary>
        /// Builds an object with no category and no critical counters: errors are still logged and
        /// tallied, but no counter changes and the critical-error and RegisterCounters calls do
        /// nothing.
        /// </summary>
        public PortPerformanceCategory(int portNumber)
        {
            instanceName = ("Port" + portNumber);
        }

        /// <summary>
        /// Gives the same result as UsePerformanceCounters, whose test already includes
        /// performanceCounters.Enabled.
        /// </summary>
        public bool Enabled
        {
            get
            {
                if (!UsePerformanceCounters)
                    return false;
                return performanceCounters.Enabled;
            }
        }
        public long NumberOfSeriousErrors
        {
            get { return numberOfSeriousErrors; }
        }

        private readonly string bytesReceivedCounterName;
        public string BytesReceivedCounterName
        {
            get { return bytesReceivedCounterName; }
        }

        private readonly string bytesSentCounterName;
        public string BytesSentCounterName
        {
            get { return bytesSentCounterName; }
        }

        private readonly string messagesReceivedCounterName;
        public string MessagesReceivedCounterName
        {
            get { return messagesReceivedCounterName; }
        }

        private readonly string messagesSentCounterName;
        public string MessagesSentCounterName
        {
            get { return messagesSentCounterName; }
        }

        private readonly string readErrorCounterName;
        public string ReadErrorCounterName
        {
            get { return readErrorCounterName; }
        }

        private readonly string writeErrorCounterName;
        public string WriteErrorCounterName
        {
            get { return writeErrorCounterName; }
        }


        private readonly string otherErrorCounterName;
        public string OtherErrorCounterName
        {
            get { return otherErrorCounterName; }
        }


        public void IncrementCounter(string counterName)
        {
            try
            {
                // Null or empty names are skipped, so optional names such as
                // MessagesReceivedCounterName can be passed as they are.
                if(UsePerformanceCounters && !string.IsNullOrEmpty(counterName))
                    performanceCounters.Increment(counterName, instanceName);
            }
            catch (Exception ex)
            {
                // The inner try keeps a failure in the logger itself from reaching the caller.
                try
                {
                    log.Error("IncrementCounter exception : ", ex);
                }
                catch
                {
                    //do nothing
                }
            }
        }

        public void IncrementCounter(string counterName, long increment)
        {
            try
            {
                if (UsePerformanceCounters && !string.IsNullOrEmpty(counterName))
                {
                    // Adds by reading the raw value and writing back the sum; a raw value of 100
                    // with increment 25 becomes 125, and a negative increment lowers it.
                    long value = performanceCounters.GetRawValue(counterName, instanceName);
                    value = value + increment;
                    performanceCounters.SetRawValue(counterName, instanceName, value);
                }
            }
            catch (Exception ex)
            {
                try
                {
                    log.Error("IncrementCounter exception : ", ex);
                }
                catch
                {
                    //do nothing
                }
            }
        }
        public void IncrementWarningCount(string errorName, string message)
        {
            logError(errorName, message, Level.Warn, false);
        } 

        /// <summary>
        /// Logged at Error level, and tallied as an ordinary rather than a serious error.
        /// </summary>
        public void IncrementWarningCount(string errorName, Exception exception)
        {
            logError(errorName, exceptionToString(exception), Level.Error, false);
        }

        public void IncrementErrorCount(string errorName, string message)
        {
            logError(errorName, message, Level.Error, false);
        }

        public void IncrementErrorCount(string errorName, Exception exception)
        {
            logError(errorName, exceptionToString(exception), Level.Error, false);
        }

        public void IncrementSeriousErrorCount(string errorName, string message)
        {
            logError(errorName, message, Level.Error, true);
        }
        
        public void IncrementSeriousErrorCount(string errorName, Exception exception)
        {
            logError(errorName, exceptionToString(exception), Level.Error, true);
        }

        /// <summary>
        /// The logged text is the exception message followed by its stack trace.
        /// </summary>
        private static string exceptionToString(Exception ex)
        {
            return ex.Message + " : " + ex.StackTrace;
        }

        /// <summary>
        /// errorName serves both as the log prefix and as the counter name incremented on this
        /// port's instance, while isSerious picks which in-memory tally grows. Levels other than
        /// Warn and Error log nothing, though each caller in this class passes one of those two.
        /// </summary>
        private void logError(string errorName, string message, Level level, bool isSerious)
        {
            try
            {
                if (isSerious)
                    numberOfSeriousErrors++;
                else
                    numberOfErrors++;

                if (level == Level.Warn)
                {
                    log.Warn(errorName + " : " + message);
                }
                else if (level == Level.Error)
                {
                    log.Error(errorName + " : " + message);
                }
                
                // Now update the counters, if this it turned on in the config.
                if (UsePerformanceCounters)
                    performanceCounters.Increment(errorName, instanceName);
            }
            catch (Exception ex)
            {
                try
                {
                    log.Error("logError exception : ", ex);
                }
                catch
                {
                    //do nothing
                }
            }
        }

        private static readonly SolroviaLogger log = SolroviaLogger.GetLogger(MethodBase.GetCurrentMethod().DeclaringType);

        /// <summary>
        /// Forwarded only when a critical category was supplied; unlike the methods above, no
        /// exception handling is done here.
        /// </summary>
        public void IncrementCriticalErrorCount(string errorName, string message)
        {
            if (criticalCounters != null)
                criticalCounters.IncrementCriticalErrorCount(errorName, message);
        }

        public void IncrementCriticalErrorCount(string errorName, Exception exception)
        {
            if (criticalCounters != null)
                criticalCounters.IncrementCriticalErrorCount(errorName, exception);
        }

        /// <summary>
        /// Registers only the critical counters; the port category itself is not registered by this
        /// call.
        /// </summary>
        public void RegisterCounters()
        {
            if (criticalCounters != null)
                criticalCounters.RegisterCounters();
        }
    }
}
