namespace Solrovia.Emcs.ProtocolService.CommonProtocol
{
    /// <summary>
    /// The interface defining the methods required to accept data received from a 
    /// lower level protocol and pass it up the chain to the next layer.
    /// </summary>
    /// <remarks>
    /// This interface acts as the receiver side of an IConnection and IDataReceiver stack of protocol layers. It is ultimately responsible for
    /// receiving bytes and frame data from the Link layer which will be handed to it.
    /// </remarks>
    public interface IDataReceiver : IConnectionEventReceiver
    {
        /// <summary>
        /// Receives data to pass through the protocol instance.
        /// </summary>
        /// <param name="message">The message received.</param>
        /// <param name="morePending">Indicates whether the lower layer has more data to send.</param>
        /// <returns></returns>
        bool ReceiveData(IProtocolMessage message, bool morePending);
    }
}
