using System;
using Solrovia.Emcs.MessageBus;
using Solrovia.Emcs.ProtocolService.CommonProtocol;
using Solrovia.Emcs.ProtocolService.Protocol.Translation;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.Ports
{
    /// <summary>
    /// A receiver port that owns layer factories and the connections built through them.
    /// </summary>
    public interface IPort : IDisposable
    {
        PortConfiguration Configuration { get; }

        /// <summary>
        /// Setting the flow-control state passes it on to the layer factories and to the port's
        /// connections.
        /// </summary>
        FlowControlState FlowControlStatus { get; set; }

        /// <summary>
        /// Gets the permanent address.
        /// </summary>
        /// <value>The permanent address.</value>
        LogicalAddress PermanentAddress { get; }

        /// <summary>
        /// Gets a value indicating whether this instance is online.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance is online; otherwise, <c>false</c>.
        /// </value>
        bool IsOnline { get; }

        /// <summary>
        /// Gets the port id.
        /// </summary>
        /// <value>The port id.</value>
        int PortId { get; }

        /// <summary>
        /// Identifies the group this port belongs to.
        /// </summary>
        CompoundId PortGroupId { get; }

        /// <summary>
        /// Opens the Port and start listening for incomming connections.
        /// </summary>
        void Open();

        /// <summary>
        /// Closes the Port. Cannot be reopened after this.
        /// </summary>
        void Close();

        /// <summary>
        /// Creates a Protocol Connection based on the physical address.
        /// </summary>
        /// <param name="physicalAddress">The physical address.</param>
        /// <returns></returns>
        PortConnection CreateConnection(string physicalAddress);

        /// <summary>
        /// Occurs when an unhandled incoming message has been received.
        /// </summary>
        event EventHandler<UnhandledMessageEventArgs> OnIncomingUnhandledMessage;

        /// <summary>
        /// Occurs when an incoming connection has been initiated.
        /// </summary>
        event EventHandler<UnhandledConnectionEventArgs> OnIncomingConnection;

        /// <summary>
        /// Raised when the data link of the port fails. An implementation may choose never to raise
        /// it.
        /// </summary>
        event EventHandler<EventArgs> OnDataLinkFailed;

    }
}
