using System;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.PhysicalLayer
{
    /// <summary>
    /// Creates one SerialConnection for each configured port. It holds no port of its own, so
    /// Initialize, Close and Dispose have nothing to release.
    /// </summary>
    public sealed class SerialManager : IPhysicalConnectionFactory, IDisposable
    {
        #region Constructors
        public SerialManager(IPortPerformanceCounters counters)
        {
            if (counters == null)
                throw new ArgumentNullException("counters");

            this.counters = counters;
        }
        #endregion Constructors

        #region IProtocolConnectionFactory Implementation

        public void Dispose()
        {
			GC.SuppressFinalize(this);
        }

        // Parameters
        private readonly IPortPerformanceCounters counters;
        /// <summary>
        /// A configuration that is not a SerialConfiguration becomes null here, and the
        /// SerialConnection constructor then fails on it.
        /// </summary>
        public IProtocolConnection CreateConnection(String physicalAddress, IConfiguration configuration)
        {
         	// This is remote address for serial port is unused.
         	return new SerialConnection(configuration as SerialConfiguration, counters);
        }

        public InitializeResult Initialize()
        {
            // Serial port is not initialized as it is initialized on a per connection basis.
            return InitializeResult.Success;
        }

        public void Close()
        {
        }

        /// <summary>
        /// A serial port has no incoming connections or port failures at this level, so handlers
        /// are accepted and discarded. Failures are reported by each connection.
        /// </summary>
        public event EventHandler<IncomingConnectionEventArgs> OnIncomingConnection
        {
            add { }  // Not Used on Serial Port.
            remove { } // Not Used on Serial Port.
        }

        public event EventHandler<EventArgs> OnPortFailure
        {
            add { }  // Not Used on Serial Port.
            remove { } // Not Used on Serial Port.
        }

        #endregion IProtocolConnectionFactory Implementation
    }
}
