using System;
using Solrovia.Messaging;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    /// <summary>
    /// End Message
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Set)]
    internal class DataTransferEndMessage : DataTransferMessageBase
    {
        /// <summary>
        /// Gets the reason.
        /// </summary>
        public EndReason Reason
        {
            // This throws if EndData is null. Only the parameterless and public constructors
            // guarantee a payload.
            get { return this.EndData.Reason; }
        }

        /// <summary>
        /// Gets or sets the end data.
        /// </summary>
        /// <value>
        /// The end data.
        /// </value>
        public OpenSolroviaDataEnd EndData { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferEndMessage" /> class.
        /// </summary>
        public DataTransferEndMessage()
            : base(0, new LogicalAddress(), 0, OpenDataTransferMessageType.End)
        {
            // The parameterless form gives an empty payload so that Reason can be read on a new
            // instance.
            this.EndData = new OpenSolroviaDataEnd();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferEndMessage"/> class.
        /// </summary>
        /// <param name="protocolServiceAddress">The protocol service address.</param>
        /// <param name="controllerAddress">The controller address.</param>
        /// <param name="transferId">The transfer identifier.</param>
        /// <param name="reason">The reason.</param>
        public DataTransferEndMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long transferId, EndReason reason)
            : this((long)protocolServiceAddress.NodeId, controllerAddress, transferId, new OpenSolroviaDataEnd(reason))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferEndMessage"/> class.
        /// </summary>
        /// <param name="dtpNodeId">The DTP node identifier.</param>
        /// <param name="controllerAddress">The controller address.</param>
        /// <param name="transferId">The transfer identifier.</param>
        /// <param name="messageData">The message data.</param>
        internal DataTransferEndMessage(
            long dtpNodeId, LogicalAddress controllerAddress, long transferId, OpenSolroviaDataEnd messageData)
            : base(dtpNodeId, controllerAddress, transferId, OpenDataTransferMessageType.End)
        {
            // The payload is stored as given, with no null check. The type is always End.
            this.EndData = messageData;
        }
    }
}
