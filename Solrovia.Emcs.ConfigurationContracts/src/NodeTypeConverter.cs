/*
 * Maps an external connection type, together with the physical layer protocol, to the internal
 * NodeType of a node. Only the Default connection type looks at the physical protocol. Every other
 * listed type maps to one fixed node type, and anything unlisted falls back to an IP transaction
 * server.
 */
namespace Solrovia.Emcs.ConfigurationContracts
{
    using Solrovia.Messaging;
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// The node type converter.
    /// </summary>
    public static class NodeTypeConverter
    {
        /// <summary>
        /// The convert from external connection type.
        /// </summary>
        /// <param name="connectionType">
        /// The connection type.
        /// </param>
        /// <param name="physicalProtocol">
        /// The physical protocol.
        /// </param>
        /// <returns>
        /// The Solrovia.Messaging.NodeType.
        /// </returns>
        public static NodeType ConvertFromExternalConnectionType(ExternalConnectionType connectionType, PhysicalLayerProtocol physicalProtocol)
        {
            NodeType nodeType;
            switch (connectionType)
            {
                case ExternalConnectionType.Default:
                    // Default over Serial gives TransactionServerSerial. Default over TcpIP,
                    // Dialup, None or any other protocol gives TransactionServerIP.
                    if (physicalProtocol == PhysicalLayerProtocol.Serial)
                        nodeType = NodeType.TransactionServerSerial;
                    else
                        nodeType = NodeType.TransactionServerIP;
                    break;
                case ExternalConnectionType.EpGateway:
                    nodeType = NodeType.EpGateway;
                    break;
                case ExternalConnectionType.Gsm:
                    nodeType = NodeType.GsmModem;
                    break;
                case ExternalConnectionType.Gdr:
                    nodeType = NodeType.GprsTransactionServer;
                    break;
                case ExternalConnectionType.DigitalReceiver:
                    nodeType = NodeType.DrGateway;
                    break;
                case ExternalConnectionType.Mtu:
                    nodeType = NodeType.IxneDex;
                    break;
                case ExternalConnectionType.Xc:
                    nodeType = NodeType.CrossMatrix;
                    break;
                // Both cellular variants share one DrGateway node type with DigitalReceiver, so
                // three connection types produce DrGateway.
                case ExternalConnectionType.CellPcMulti:
                case ExternalConnectionType.CellPc:
                    nodeType = NodeType.DrGateway;
                    break;
                // Any connection type without a case, including a cast integer outside the enum,
                // becomes TransactionServerIP. A newly added ExternalConnectionType member
                // therefore maps here until a case is written for it.
                default:
                    nodeType = NodeType.TransactionServerIP;
                    break;
            }

            return nodeType;
        }
    }
}
