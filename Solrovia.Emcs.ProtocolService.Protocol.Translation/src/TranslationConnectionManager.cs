/*
 * Serves as the base for factories that build translation connections to a logical address over a
 * lower-layer protocol connection, and it keeps the port performance counters that subclasses and
 * disposal use. Calling Dispose runs the disposal path with disposing set and then suppresses
 * finalization, so the finalizer's path, which passes false, runs only when Dispose was never
 * called.
 */
using System;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Messaging;
using System.Diagnostics.CodeAnalysis;
using Diag = Solrovia.Diagnostics;

namespace Solrovia.Emcs.ProtocolService.Protocol.Translation
{
    public abstract class TranslationConnectionManager : ITranslationConnectionFactory, IDisposable
    {
        private readonly IPortPerformanceCounters counters;

        public abstract ITranslationConnection CreateConnection(LogicalAddress destinationAddress, IProtocolConnection lowerLayerConnection);
        protected TranslationConnectionManager(IPortPerformanceCounters counters)
        {
            // A null counters object is rejected here, so Counters is non-null for the life of any
            // constructed instance.
            if (counters == null) throw new ArgumentNullException("counters");
            this.counters = counters;
        }

        public IPortPerformanceCounters Counters { get { return counters; } }

        protected virtual void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                }
            }
            catch (Exception e)
            {
                // Reporting is guarded on its own so that an exception raised while counting the
                // error cannot escape disposal.
                try
                {
                    if (Counters != null) Counters.IncrementCriticalErrorCount("TranslationConnectionManager.Dispose() exception : ", e);
                }
                catch { }
            }
            finally
            {
            }
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        [SuppressMessage("Microsoft.Design", "CA1063:ImplementIDisposableCorrectly")]
        ~TranslationConnectionManager()
        {
            Dispose(false);
            Diag.DebuggingAsserter<TranslationConnectionManager>.DisplayAlertIfDebuggee(this);
        }
    }
}
