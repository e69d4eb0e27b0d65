using System;

namespace Solrovia.Diagnostics
{
    /// <summary>
    /// Counts the critical errors of the protocol service: the ports' counters pass theirs on to
    /// one instance of this category.
    /// </summary>
    public interface ICriticalPerfCategory
    {
        void IncrementCriticalErrorCount(string errorName, string message);

        void IncrementCriticalErrorCount(string errorName, Exception exception);

        void RegisterCounters();
    }
}
