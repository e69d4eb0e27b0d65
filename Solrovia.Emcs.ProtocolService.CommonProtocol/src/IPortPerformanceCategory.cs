/*
 * Creates one port's counter set over given critical counters, and resets all counters of a named
 * instance.
 */
using System;
using Solrovia.Diagnostics;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public interface IPortPerformanceCategory : IDisposable
    {
        void ResetAllCounters(string instanceName);
        IPortPerformanceCounters CreateCounterInstance(int portNumber, ICriticalPerfCategory criticalCounters);
    }
}
