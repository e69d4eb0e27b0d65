/*
 * Factory for the pass-through layer: each CreateConnection wraps the given lower layer in a new
 * TransparentConnection that shares this manager's counters.
 */
using System;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public sealed class TransparentConnectionManager : IProtocolConnectionFactory
    {
        readonly IPortPerformanceCounters counters;

        public TransparentConnectionManager(IPortPerformanceCounters counters)
        {
            if (counters == null) throw new ArgumentNullException("counters");
            this.counters = counters;
        }

        public FlowControlState FlowControlStatus
        {
            // Fixed at Xon; assignments are discarded.
            get { return FlowControlState.Xon; }
            set {}
        }

        public IProtocolConnection CreateConnection(IProtocolConnection lowerLayerConnection, IConfiguration configuration)
        {
            // The configuration argument is not read here.
            var connection = new TransparentConnection(lowerLayerConnection, counters);
            return connection;
        }

        /// <summary>
        /// Nothing is released; the counters passed in are left undisposed.
        /// </summary>
        public void Dispose()
        {
            // nothing to do
            GC.SuppressFinalize(this);
        }
    }
}
