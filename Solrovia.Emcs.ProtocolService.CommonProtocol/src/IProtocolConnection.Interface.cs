using System;

namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    /// <summary>
    /// An interface defining methods and properties required to send and receive data
    /// over a connection while using a specific protocol.
    /// </summary>
    /// <remarks>
    /// <para>This interface extends IConnection, IDataReceiver and IConnectionEventReceiver to provide an interface which supports both
    /// the sender and receiver side of a layered protocol scenario.</para>
    /// <para>To complete the implementation it will be necessary to make use of the <see cref="IDisposable"/>, See <see cref="IDataSender"/> and
    /// See <see cref="IDataReceiver"/>.</para>
    /// </remarks>
    public interface IProtocolConnection : IConnection, IDataReceiver, IConnectionEventReceiver, IDisposable, IDataSender
    {
        /// <summary>
        /// Returns the connection object representing the next higher layer.
        /// </summary>        
        IDataReceiver Receiver { get; set; }

        /// <summary> Gets or sets a value that indicates that this connection is an active publisher.
        /// </summary>
        bool IsActivePublisher { get; set; }
    }
}
