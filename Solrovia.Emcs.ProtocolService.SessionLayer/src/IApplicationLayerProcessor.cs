using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    /// <summary>
    /// Processes messages in both directions for authentication and encryption. Callers use the
    /// returned message in place of the one passed in. The receive side also takes the MAC and
    /// physical address of the remote node.
    /// </summary>
    internal interface IApplicationLayerProcessor
    {
        // Process an outgoing message and return a different message for
        // application-layer purposes (authentication and encryption)
        // Params:
        //      message - message to be processed
        //      sender - the sender handler for sending messages to the remote node
        //      isDialup - true if the remote connection uses a dialup/WAN link
        // Returns:
        //      the processed message
        IProtocolMessage ProcessSendData(IProtocolMessage message, IOpenSolroviaDataSender sender, bool isDialup);

        // Process an incoming message and return a different message for
        // application-layer purposes (authentication and encryption)
        // Params:
        //      message - message to be processed
        //      sender - the sender handler for sending messages to the remote node
        //      isDialup - true if the remote connection uses a dialup/WAN link
        // Returns:
        //      the processed message
        IProtocolMessage ProcessReceiveData(IProtocolMessage message, IOpenSolroviaDataSender sender, byte[] mac, string physicalAddress, bool isDialup);
    }
}
