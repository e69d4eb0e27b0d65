using System;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    /// <summary>
    /// Defines the behaviour for the object used to manage the connection status and 
    /// flow control and to facilitate the sending and receiving of data.
    /// </summary>
    /// <remarks>
    /// <para>The design of the <see cref="IConnection"/> and <see cref="IConnectionEventReceiver"/> interfaces depends upon the predecessor
    /// in the chain sending the <see cref="IConnection"/> reference down the chain and the successors capturing that value.
    /// We assume the configuration object will hold the reference to the next <see cref="IConnection"/> object in the stack but
    /// as we are yet to complete this implementation it is not strictly enforcable.</para>
    /// </remarks>
    public interface IConnection : IDataReceiver, IConnectionEventReceiver, IDisposable
    {
        /// <summary>
        /// Initiates connection to the remote node.
        /// </summary>
        bool Connect();

        /// <summary>
        /// Initiates disconnection from the remote node.
        /// </summary>
        bool Disconnect();

        /// <summary>
        /// Gets the connection status.
        /// </summary>
        ConnectionState ConnectionStatus { get; }

        /// <summary>
        /// Gets or sets the flow control status.
        /// </summary>
        FlowControlState FlowControlStatus { get; set; }

        /// <summary>
        /// Gets a value indictaing whether a message can be sent.
        /// </summary>
        bool IsClearToSend { get; }

        /// <summary>
        /// Gets the reference to the underlying connection.
        /// </summary>
        IProtocolConnection LowerLayerConnection { get; }
        
        /// <summary>
        /// Gets a string providing information about the remote node. This
        /// may be a URI, IP address with port number(s), or whatever is appropriate
        /// to the underlying protocol.
        /// </summary>
        string PhysicalAddress { get; }

        /// <summary>
        /// This is the longest allowed duration of one connection.
        /// </summary>
        TimeSpan MaximumConnectionTime { get; }

        /// <summary>
        /// True when the link is set up by dialling.
        /// </summary>
        bool IsDialup { get; }
    }
}
