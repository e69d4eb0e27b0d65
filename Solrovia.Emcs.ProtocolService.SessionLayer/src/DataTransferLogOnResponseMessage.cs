using System;
using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
using Solrovia.Messaging;
using Solrovia.Serialization.Formatters.Asn1;

namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    /// <summary>
    /// Log on Response
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Set)]
    internal sealed class DataTransferLogOnResponseMessage : DataTransferMessageBase
    {
        /// <summary>
        /// Gets the result.
        /// </summary>
        public LogOnResult Result
        {
            // All getters read logOnResponseData. The parameterless constructor leaves it null, so
            // these throw until it is set.
            get { return this.logOnResponseData.Result; }
        }

        /// <summary>
        /// Gets the reason.
        /// </summary>
        public FailReason Reason
        {
            get { return this.logOnResponseData.Reason; }
        }

        /// <summary>
        /// Gets the next transfer id.
        /// </summary>
        public long NextTransferId
        {
            get { return this.logOnResponseData.NextTransferId; }
        }

        /// <summary>
        /// Gets the data Crc.
        /// </summary>
        public byte[] DataCrc
        {
            get { return this.logOnResponseData.DataCrc; }
        }

        /// <summary>
        /// Gets the session key.
        /// </summary>
        public byte[] SessionKey
        {
            get { return this.logOnResponseData.SessionKey; }
        }

        /// <summary>
        /// Gets the diffie hellman mod.
        /// </summary>
        public byte[] DiffieHellmanMod
        {
            get { return this.logOnResponseData.DiffieHellmanMod; }
        }

        /// <summary>
        /// Gets the size of the data.
        /// </summary>
        public int DataSize
        {
            get { return this.logOnResponseData.DataSize; }
        }

        /// <summary>
        /// Gets the next transfer id encrypted.
        /// </summary>
        public byte[] NextTransferIdEncrypted
        {
            get { return this.logOnResponseData.NextTransferIdEncrypted; }
        }

        /// <summary>
        /// The log on response data
        /// </summary>
        public OpenSolroviaDataLogOnResponse logOnResponseData { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferLogOnResponseMessage" /> class.
        /// </summary>
        public DataTransferLogOnResponseMessage()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferLogOnResponseMessage"/> class.
        /// </summary>
        /// <param name="protocolServiceAddress">The protocol service address.</param>
        /// <param name="controllerAddress">The controller address.</param>
        /// <param name="transferId">The transfer identifier.</param>
        /// <param name="result">The result.</param>
        /// <param name="reason">The reason.</param>
        /// <param name="nextTransferId">The next transfer identifier.</param>
        /// <param name="dataCrc">The data Crc.</param>
        /// <param name="sessionKey">The session key.</param>
        /// <param name="diffieHellmanMod">The diffie hellman mod.</param>
        /// <param name="dataSize">Size of the data.</param>
        /// <param name="nextTransferIdEncrypted">The next transfer identifier encrypted.</param>
        public DataTransferLogOnResponseMessage(
            LogicalAddress protocolServiceAddress, LogicalAddress controllerAddress, long transferId, 
            LogOnResult result, 
            FailReason reason, 
            long nextTransferId, byte[] dataCrc, byte[] sessionKey, byte[] diffieHellmanMod, int dataSize, byte[] nextTransferIdEncrypted)
            : this((long)protocolServiceAddress.NodeId, controllerAddress, transferId, new OpenSolroviaDataLogOnResponse(result, reason, nextTransferId, dataCrc, sessionKey, diffieHellmanMod, dataSize, nextTransferIdEncrypted))
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DataTransferLogOnResponseMessage"/> class.
        /// </summary>
        /// <param name="dtpNodeId">The DTP node identifier.</param>
        /// <param name="controllerAddress">The controller address.</param>
        /// <param name="transferId">The transfer identifier.</param>
        /// <param name="messageData">The message data.</param>
        internal DataTransferLogOnResponseMessage(
            long dtpNodeId, LogicalAddress controllerAddress, long transferId, OpenSolroviaDataLogOnResponse messageData)
            : base(dtpNodeId, controllerAddress, transferId, OpenDataTransferMessageType.LogOnResponse)
        {
            // The type is always LogOnResponse. The payload is stored as given.
            this.logOnResponseData = messageData;
        }
    }
}
