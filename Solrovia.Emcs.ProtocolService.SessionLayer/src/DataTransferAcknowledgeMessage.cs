using System;
using Solrovia.Messaging;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    /// <summary>
    /// Acknowledge Message
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Set)]
    internal sealed class DataTransferAcknowledgeMessage : DataTransferMessageBase
    {
        /// <summary>
        /// Gets the stream pointer.
        /// </summary>
        public long StreamPointer
        {
            // This throws if AcknowledgeData has been set to null, because there is no null guard.
            get { return this.AcknowledgeData.StreamLocation; }
        }

        /// <summary>
        /// Gets or sets the acknowledge data.
        /// </summary>
        /// <value>
        /// The acknowledge data.
        /// </value>
        public OpenSolroviaDataAcknowledge AcknowledgeData { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferAcknowledgeMessage" /> class.
        /// </summary>
        public DataTransferAcknowledgeMessage()
            : base(0, new LogicalAddress(), 0, OpenDataTransferMessageType.Acknowledge)
        {
            // The parameterless form makes an empty payload so that StreamPointer can be read
            // safely on a new instance.
            this.AcknowledgeData = new OpenSolroviaDataAcknowledge();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferAcknowledgeMessage"/> class.
        /// </summary>
        /// <param name="protocolServiceAddress">The protocol service address.</param>
        /// <param name="controllerAddress">The controller address.</param>
        /// <param name="transferId">The transfer identifier.</param>
        /// <param name="streamLocation">The stream location.</param>
        public DataTransferAcknowledgeMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long transferId, long streamLocation)
            : this((long)protocolServiceAddress.NodeId, controllerAddress, transferId, new OpenSolroviaDataAcknowledge(streamLocation))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferAcknowledgeMessage"/> class.
        /// </summary>
        /// <param name="dtpNodeId">The DTP node identifier.</param>
        /// <param name="controllerAddress">The controller address.</param>
        /// <param name="transferId">The transfer identifier.</param>
        /// <param name="messageData">The message data.</param>
        internal DataTransferAcknowledgeMessage(
            long dtpNodeId, LogicalAddress controllerAddress, long transferId, OpenSolroviaDataAcknowledge messageData)
            : base(dtpNodeId, controllerAddress, transferId, OpenDataTransferMessageType.Acknowledge)
        {
            // The payload is stored as given, with no null check. The type is always Acknowledge,
            // set through the base.
            this.AcknowledgeData = messageData;
        }
    }
}
