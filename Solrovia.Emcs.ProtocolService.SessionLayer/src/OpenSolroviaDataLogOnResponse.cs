namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    using System;
    using Solrovia.Emcs.ProtocolService.Contracts.Authentication;
    using Solrovia.Serialization.Formatters.Asn1;

    /// <summary>
    /// Log on response message data
    /// </summary>
    [Serializable]
    [Asn1Class(UniversalType.Set)]
    public sealed class OpenSolroviaDataLogOnResponse
    {
        /// <summary>
        /// Gets or sets the result.
        /// </summary>
        /// <value>
        /// The result.
        /// </value>
        public LogOnResult Result { get; set; }

        /// <summary>
        /// Gets or sets the reason.
        /// </summary>
        /// <value>
        /// The reason.
        /// </value>
        public FailReason Reason { get; set; }

        /// <summary>
        /// Gets or sets the next transfer id.
        /// </summary>
        /// <value>
        /// The next transfer id.
        /// </value>
        public long NextTransferId { get; set; }

        /// <summary>
        /// Gets or sets the data Crc.
        /// </summary>
        /// <value>
        /// The data Crc.
        /// </value>
        public byte[] DataCrc { get; set; }

        /// <summary>
        /// Gets or sets the session key.
        /// </summary>
        /// <value>
        /// The session key.
        /// </value>
        public byte[] SessionKey { get; set; }

        /// <summary>
        /// Gets or sets the diffie hellman mod.
        /// </summary>
        /// <value>
        /// The diffie hellman mod.
        /// </value>
        public byte[] DiffieHellmanMod { get; set; }

        /// <summary>
        /// Gets or sets the size of the data.
        /// </summary>
        /// <value>
        /// The size of the data.
        /// </value>
        public int DataSize { get; set; }

        /// <summary>
        /// Gets or sets the next transfer id encrypted.
        /// </summary>
        /// <value>
        /// The next transfer id encrypted.
        /// </value>
        public byte[] NextTransferIdEncrypted { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSolroviaDataLogOnResponse"/> class.
        /// </summary>
        public OpenSolroviaDataLogOnResponse()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OpenSolroviaDataLogOnResponse"/> class.
        /// </summary>
        /// <param name="result">The result.</param>
        /// <param name="reason">The reason.</param>
        /// <param name="nextTransferIdEncrypted">The next transfer identifier encrypted.</param>
        /// <param name="sessionKey">The session key.</param>
        /// <param name="diffieHellmanMod">The diffie hellman mod.</param>
        /// <param name="dataSize">Size of the data.</param>
        /// <param name="nextTransferId">The next transfer id.</param>
        /// <param name="dataCrc">The data Crc.</param>
        public OpenSolroviaDataLogOnResponse(LogOnResult result, FailReason reason, long nextTransferId, byte[] dataCrc, byte[] sessionKey, byte[] diffieHellmanMod, int dataSize, byte[] nextTransferIdEncrypted)
        {
            // All values are stored unchecked. Which ones are filled depends on Result and on the
            // transfer direction.
            this.Result = result;
            this.Reason = reason;
            this.NextTransferId = nextTransferId;
            this.DataCrc = dataCrc;
            this.SessionKey = sessionKey;
            this.DiffieHellmanMod = diffieHellmanMod;
            this.DataSize = dataSize;
            this.NextTransferIdEncrypted = nextTransferIdEncrypted;
        }
    }
}
