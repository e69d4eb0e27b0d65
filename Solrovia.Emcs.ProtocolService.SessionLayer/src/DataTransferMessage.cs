/*
 * Holds one serializable data transfer message: the protocol service node ID, the controller
 * address, a transfer ID, the message type and the payload bytes.
 */
namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    using System;

    using Solrovia.Messaging;

    [Serializable]
    internal class DataTransferMessage
    {
        public DataTransferMessage()
        {
        }

        /// <summary>
        /// Only this class and types derived from it can call this constructor; other code uses the
        /// empty one and sets the properties.
        /// </summary>
        protected DataTransferMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long transferId, OpenDataTransferMessageType messageType, byte[] messageData)
        {
            // Only the node ID of the protocol service address is kept.
            this.DtpNodeId      = protocolServiceAddress.NodeId;
            this.ControllerAddress = controllerAddress;
            this.TransferId     = transferId;
            this.MessageType    = messageType;
            // The array is stored by reference, so later changes the caller makes to it show
            // through MessageData.
            this.MessageData    = messageData;
        }

        public long DtpNodeId { get; set; }

        public LogicalAddress ControllerAddress { get; set; }

        public long TransferId { get; set; }

        public OpenDataTransferMessageType MessageType { get; set; }

        public byte[] MessageData { get; set; }
    }
}
