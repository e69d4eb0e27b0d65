using System;
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.LinkLayer.Redcare
{
    /// <summary>
    /// This class creates instances of the <see cref="IProtocolConnection"/> interface
    /// based on the Redcare Protocol. This Protocol Manager does not support all of the 
    /// advanced features of the generic protocol.
    /// </summary>
    public sealed class RedcareProtocolManager : IProtocolConnectionFactory, IDisposable
    {
        private readonly IPortPerformanceCounters counters;

        /// <summary>
        /// Initializes a new instance of the <see cref="RedcareProtocolManager"/> class.
        /// </summary>
        /// <param name="counters">The counters.</param>
        public RedcareProtocolManager(IPortPerformanceCounters counters)
        {
            if (counters == null) throw new ArgumentNullException("counters");
            this.counters = counters;
        }

        /// <summary>
        /// Gets or sets the status of the upper layer's ability to accept more
        /// data.
        /// </summary>
        /// <value>
        /// The flow control status.
        /// </value>
        /// <remarks>
        /// The Redcare protocol provides basic flow controll by effectively stopping the 
        /// controller from receiving requests.
        /// </remarks>
        public FlowControlState FlowControlStatus
        {
            // The manager always reports no flow control and ignores sets. Flow control is handled
            // per connection.
            get
            {
                return FlowControlState.NoFlowControl;
            }
            set
            {
            }
        }

        #region Implementation of IProtocolConnectionFactory

        /// <summary>
        /// Creates an InnerProtocolConnection object.
        /// </summary>
        /// <param name="lowerLayerConnection">The connection to the next lowest protocol
        /// level. This can be a physical connection, or a lower level connection.</param>
        /// <param name="configuration">Configuration parameters.</param>
        /// <returns>A new <see cref="IProtocolConnection"/> object corresponding to the
        /// Redcare protocol.</returns>
        public IProtocolConnection CreateConnection(IProtocolConnection lowerLayerConnection, IConfiguration configuration)
        {
            // A configuration of any other type gives null, and the connection constructor then
            // throws NullReferenceException.
            return new RedcareProtocolConnection(lowerLayerConnection, configuration as RedcareProtocolConfiguration, counters);
        }

        #endregion

        #region Implementation of IDisposable

        /// <summary>
        /// Disposes of this protocol manager and all its associated connections.
        /// </summary>
        public void Dispose()
        {
            // No resources are held, and connections are not disposed here.
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
