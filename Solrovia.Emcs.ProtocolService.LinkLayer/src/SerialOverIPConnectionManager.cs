/*
 * Builds protocol connections in two layers. CreateConnection wraps the given lower-layer
 * connection in a SerialOverIPConnection, set up from the serial-over-IP configuration, the shared
 * counters and the server flag. It then hands that wrapper to the inner serial protocol factory
 * and returns the connection that factory builds. Disposing the manager disposes the inner
 * factory.
 */
using System;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.LinkLayer
{
    public sealed class SerialOverIPConnectionManager<TSerialProtocolConfiguration> : IProtocolConnectionFactory, IDisposable
    {
        private readonly IPortPerformanceCounters counters;
        private IProtocolConnectionFactory serialProtocolFactory;
        private readonly bool isServer;

        /// <summary>
        /// Both references are required, and a null for either throws ArgumentNullException; the
        /// same counters and isServer flag go to every connection created.
        /// </summary>
        public SerialOverIPConnectionManager(IPortPerformanceCounters counters, IProtocolConnectionFactory serialProtocolFactory, bool isServer)
        {
            if (counters == null) throw new ArgumentNullException("counters");
            if (serialProtocolFactory == null) throw new ArgumentNullException("serialProtocolFactory");
            this.counters = counters;
            this.serialProtocolFactory = serialProtocolFactory;
            this.isServer = isServer;
        }

        /// <summary>
        /// Always reports Unknown, and assignments are ignored.
        /// </summary>
        public FlowControlState FlowControlStatus
        {
            get { return FlowControlState.Unknown; }
            set { }
        }

        public IProtocolConnection CreateConnection(IProtocolConnection lowerLayerConnection, IConfiguration configuration)
        {
            // The configuration must be a SerialOverIPConfiguration with the same type argument,
            // or this cast throws InvalidCastException.
            var serialOverIPConfiguration = (SerialOverIPConfiguration<TSerialProtocolConfiguration>)configuration;
            var serialOverIPConnection = new SerialOverIPConnection<TSerialProtocolConfiguration>(lowerLayerConnection,
                serialOverIPConfiguration, counters, isServer);
            // The inner factory receives the nested serial protocol configuration, not the outer
            // serial-over-IP one.
            return serialProtocolFactory.CreateConnection(serialOverIPConnection, (IConfiguration)serialOverIPConfiguration.SerialProtocolConfiguration);
        }

        private void Dispose(bool disposing)
        {
            try
            {
                if (disposing)
                {
                    // Only the public Dispose passes true here, so the inner factory is disposed
                    // only on that path.
                    serialProtocolFactory.Dispose();
                }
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


    }

}
