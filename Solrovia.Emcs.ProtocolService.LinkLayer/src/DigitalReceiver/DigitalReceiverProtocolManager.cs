/*
 * Creates digital receiver protocol connections over a given lower layer, handing each one the
 * counters supplied at construction and the configuration passed in. Its flow control status is
 * fixed at polling, and disposal releases nothing.
 */
using System;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.LinkLayer.DigitalReceiver
{
    public sealed class DigitalReceiverProtocolManager : IProtocolConnectionFactory, IDisposable
    {
        public DigitalReceiverProtocolManager(IPortPerformanceCounters counters)
        {
            if (counters == null)
                throw new ArgumentNullException("counters");
            // One counters object is shared by every connection this manager creates.
            this.counters = counters;
        }

        /// <summary>
        /// Digital receievers are constant out
        /// </summary>
        public FlowControlState FlowControlStatus
        {
            get
            {
                // Always Poll; the setter discards any value.
                return FlowControlState.Poll;
            }
            // ReSharper disable ValueParameterNotUsed
            set
            // ReSharper restore ValueParameterNotUsed
            {
            }
        }

        public IProtocolConnection CreateConnection(IProtocolConnection lowerLayerConnection, IConfiguration configuration)
        {
            // The connection constructor reads configuration.PollFrequency, so configuration must
            // be a DigitalReceiverProtocolConfiguration; the as cast yields null for any other
            // type.
            var connection = new DigitalReceiverProtocolConnection(lowerLayerConnection,
                                                                   configuration as
                                                                   DigitalReceiverProtocolConfiguration, counters);
            return connection;
        }

        public void Dispose()
        {
            // Created connections are not disposed here; callers own them.
            GC.SuppressFinalize(this);
        }
        private readonly IPortPerformanceCounters counters;
    }
}
