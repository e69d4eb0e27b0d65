using System;
using Solrovia.Messaging;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    /// <summary>
    /// Data Message
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Set)]
    internal sealed class DataTransferDataMessage : DataTransferMessageBase
    {
        /// <summary>
        /// Gets a value indicating whether [last block].
        /// </summary>
        public bool LastBlock
        {
            // All three getters read DataData. The parameterless constructor fills it, but a later
            // null set makes them throw.
            get { return this.DataData.LastBlock; }
        }

        /// <summary>
        /// Gets the stream pointer.
        /// </summary>
        public long StreamPointer
        {
            get { return this.DataData.StreamLocation; }
        }

        /// <summary>
        /// Gets the data.
        /// </summary>
        public byte[] Data
        {
            get { return this.DataData.Data; }
        }

        /// <summary>
        /// Gets or sets the data data.
        /// </summary>
        /// <value>
        /// The data data.
        /// </value>
        public OpenSolroviaData DataData { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferDataMessage" /> class.
        /// </summary>
        public DataTransferDataMessage()
            : base(0, new LogicalAddress(), 0, OpenDataTransferMessageType.Data)
        {
            this.DataData = new OpenSolroviaData();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferDataMessage"/> class.
        /// </summary>
        /// <param name="protocolServiceAddress">The protocol service address.</param>
        /// <param name="controllerAddress">The controller address.</param>
        /// <param name="transferId">The transfer identifier.</param>
        /// <param name="lastBlock">if set to <c>true</c> [last block].</param>
        /// <param name="streamLocation">The stream location.</param>
        /// <param name="data">The data.</param>
        public DataTransferDataMessage(LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long transferId, bool lastBlock, long streamLocation, byte[] data)
            : this((long)protocolServiceAddress.NodeId, controllerAddress, transferId, new OpenSolroviaData(lastBlock, streamLocation, data))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferDataMessage"/> class.
        /// </summary>
        /// <param name="dtpNodeId">The DTP node identifier.</param>
        /// <param name="controllerAddress">The controller address.</param>
        /// <param name="transferId">The transfer identifier.</param>
        /// <param name="messageData">The message data.</param>
        internal DataTransferDataMessage(
            long dtpNodeId, LogicalAddress controllerAddress, long transferId, OpenSolroviaData messageData)
            : base(dtpNodeId, controllerAddress, transferId, OpenDataTransferMessageType.Data)
        {
            // The payload is stored as given, with no null check. The type is always Data.
            this.DataData = messageData;
        }
    }
}
