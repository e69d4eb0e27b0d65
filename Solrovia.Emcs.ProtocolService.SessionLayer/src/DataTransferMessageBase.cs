using System;
using Solrovia.Messaging;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    /// <summary>
    /// Base message class
    /// </summary>
    [Serializable]
    internal abstract class DataTransferMessageBase : IOpenSolroviaMessageContents
    {
        /// <summary>
        /// Gets the session id.
        /// </summary>
        public long SessionId
        {
            // A session is identified by its transfer id. Both names read the same value.
            get { return this.TransferId; }
        }

        /// <summary>
        /// Gets or sets the DTP node id.
        /// </summary>
        /// <value>
        /// The DTP node id.
        /// </value>
        public uint DtpNodeId { get; set; }

        /// <summary>
        /// Gets or sets the controller address.
        /// </summary>
        /// <value>
        /// The controller address.
        /// </value>
        public LogicalAddress ControllerAddress { get; set; }

        /// <summary>
        /// Gets or sets the transfer id.
        /// </summary>
        /// <value>
        /// The transfer id.
        /// </value>
        public long TransferId { get; set; }

        /// <summary>
        /// Gets or sets the type of the message.
        /// </summary>
        /// <value>
        /// The type of the message.
        /// </value>
        public OpenDataTransferMessageType MessageType { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferMessageBase" /> class.
        /// </summary>
        protected DataTransferMessageBase()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferMessageBase"/> class.
        /// </summary>
        /// <param name="dtpNodeId">The DTP node identifier.</param>
        /// <param name="controllerAddress">The controller address.</param>
        /// <param name="transferId">The transfer identifier.</param>
        /// <param name="messageType">Type of the message.</param>
        protected DataTransferMessageBase(long dtpNodeId, LogicalAddress controllerAddress, long transferId, OpenDataTransferMessageType messageType)
        {
            // The long is narrowed to uint without a range check. In the default unchecked
            // context, 4294967297 becomes 1.
            this.DtpNodeId = (uint)dtpNodeId;
            this.ControllerAddress = controllerAddress;
            this.TransferId = transferId;
            this.MessageType = messageType;
        }
    }
}
