/*
 * Declares the one send operation the session layer uses to push a session message out under a
 * chosen open protocol.
 */
using Solrovia.Emcs.ProtocolService.CommonProtocol;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    internal interface IOpenSolroviaDataSender
    {
        // Send OpenPayload data
        SendResult Send(SessionProtocolMessage message, OpenProtocolType protocol, byte[] mac);
    }
}
