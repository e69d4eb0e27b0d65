using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    // Base information for incoming OpenSolroviaSessionLayer objects.
    public interface IOpenSolroviaMessageContents
    {
        /// <summary>
        /// Identifies the node the incoming message came from.
        /// </summary>
        uint DtpNodeId { get; }

        // For digital alarm forwarding, the called controller node
        LogicalAddress ControllerAddress { get; set; }
    }
}
