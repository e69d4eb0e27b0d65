using System;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    public interface IProtocolConnectionFactory : IDisposable
    {
        /// <summary>
        /// Gets or sets the flow control status.
        /// </summary>
        FlowControlState FlowControlStatus { get; set; }

        /// <summary>
        /// Wraps the lower-layer connection in a new connection for this protocol layer.
        /// </summary>
        IProtocolConnection CreateConnection(IProtocolConnection lowerLayerConnection, IConfiguration configuration);
    }
}
