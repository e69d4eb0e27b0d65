/*
 * Counter set for one port: named counters for bytes, messages, and read, write and other errors,
 * raised by one or by a given amount, plus warning, error and serious-error tallies fed by either
 * a text or an exception.
 */
using System;
using Solrovia.Diagnostics;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public interface IPortPerformanceCounters : ICriticalPerfCategory
    {
        bool UsePerformanceCounters { get; }
        bool Enabled { get; }
        long NumberOfSeriousErrors { get; }
        
        string BytesReceivedCounterName { get; }
        string BytesSentCounterName { get; }
        string MessagesReceivedCounterName { get; }
        string MessagesSentCounterName { get; }
        string ReadErrorCounterName { get; }
        string WriteErrorCounterName { get; }
        string OtherErrorCounterName { get; }

        /// <summary>
        /// Pass one of the name properties above; an implementation may return an empty name, as
        /// TransparentCounters does for its error counters.
        /// </summary>
        void IncrementCounter(string counterName);
        void IncrementCounter(string counterName, long increment);

        void IncrementWarningCount(string errorName, string message);
        void IncrementWarningCount(string errorName, Exception exception);

        void IncrementErrorCount(string errorName, string message);
        void IncrementErrorCount(string errorName, Exception exception);

        void IncrementSeriousErrorCount(string errorName, string message);
        void IncrementSeriousErrorCount(string errorName, Exception exception);
    }
}
