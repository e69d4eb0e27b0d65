using System;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.LinkLayer.IxneDex
{
    /// <summary>
    /// Creates the IxneDex (MT 99) link connections of a port.
    /// </summary>
    public sealed class IxneDexProtocolManager : IProtocolConnectionFactory, IDisposable
    {
        private readonly IPortPerformanceCounters counters;

        public IxneDexProtocolManager(IPortPerformanceCounters counters)
        {
            if (counters == null) throw new ArgumentNullException("counters");
            this.counters = counters;
        }

        /// <summary>
        /// The link has no flow control: reads give NoFlowControl and sets are ignored.
        /// </summary>
        public FlowControlState FlowControlStatus
        {
            get { return FlowControlState.NoFlowControl; }
            set { }
        }

        public IProtocolConnection CreateConnection(IProtocolConnection lowerLayerConnection, IConfiguration configuration)
        {
            return new IxneDexProtocolConnection(lowerLayerConnection, counters);
        }

        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }
    }
}
