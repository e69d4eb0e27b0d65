/*
 * Supplies placeholder connections: each CreateConnection call returns a new
 * DeadEndPhysicalConnection built with the factory's counters, while setup, teardown and
 * port-failure subscription have no effect.
 */
namespace Solrovia.Emcs.ProtocolService.PhysicalLayer
{
    using Solrovia.Emcs.ProtocolService.CommonProtocol;
    using System;

    /// <summary>
    /// This factory creates connections that do nothing, for applications
    /// that need connections which are never used.
    /// </summary>
    public sealed class DeadEndPhysicalConnectionFactory : IPhysicalConnectionFactory, IDisposable
    {
        /// <summary>
        /// Handed to every connection this factory creates; the constructor refuses null.
        /// </summary>
        private readonly IPortPerformanceCounters counters;

        public DeadEndPhysicalConnectionFactory(IPortPerformanceCounters counters)
        {
            if (counters == null)
            {
                throw new ArgumentNullException("counters");
            }

            this.counters = counters;
        }

        #region IDisposable Members

        /// <summary>
        /// The factory holds nothing to release, so Dispose only suppresses finalization and may be
        /// called any number of times.
        /// </summary>
        public void Dispose()
        {
            GC.SuppressFinalize(this);
        }

        #endregion IDisposable Members

        #region IPhysicalConnectionFactory Members

        public event EventHandler<IncomingConnectionEventArgs> OnIncomingConnection;

        public event EventHandler<EventArgs> OnPortFailure
        {
            // Handlers passed to add are discarded, so a subscriber is never called.
            add { }
            remove { }
        }

        /// <summary>
        /// Creates a connection that does nothing
        /// </summary>
        public IProtocolConnection CreateConnection(string physicalAddress, IConfiguration configuration)
        {
            // The address and configuration are ignored; each call returns a distinct connection.
            DeadEndPhysicalConnection deadEndPhysicalConnection = new DeadEndPhysicalConnection(counters);
            return deadEndPhysicalConnection;
        }

        /// <summary>
        /// Nothing to initialise
        /// </summary>
        public InitializeResult Initialize()
        {
            return InitializeResult.ResultOk;
        }

        public void Close()
        {
        }

        #endregion IPhysicalConnectionFactory Members
    }
}
