namespace Solrovia.Emcs.ProtocolService.SessionLayer.OpenSolrovia
{
    /// <summary>
    /// Represents the data encoding formats for the various Open.Solrovia DTP services.    
    /// </summary>
    public enum DataEncodingFormat
    {
        /// <summary>
        /// Null
        /// </summary>
        None = 0,
        /// <summary>
        /// ITxS 105X port format.
        /// </summary>
        BinaryPelnoZo = 1,
        /// <summary>
        /// ITxS 105X port format (encrypted).
        /// </summary>
        EncryptedBinaryPelnoZo = 2,
        /// <summary>
        /// XML Format
        /// </summary>
        Xml = 3,
        /// <summary>
        /// Asn.1 DER Format
        /// </summary>
        Asn1Der = 4,
        /// <summary>
        /// Asn.1 DER Format (Encrypted)
        /// </summary>
        EncryptedAsn1Der = 5,
        /// <summary>
        /// Compressed text (data transfer).
        /// </summary>
        CompressedText = 6,
        /// <summary>
        /// Compressed binary (data transfer).
        /// </summary>
        CompressedBinary = 7,

        // Names the data transfer log-on uses.
        Text = Xml,
        Binary = BinaryPelnoZo,
    }

    /// <summary>
    /// Values are fixed at 0 through 5; changing any of them changes what a receiver reads.
    /// </summary>
    public enum EndReason
    {
        None = 0x00,
        Busy = 0x01,
        Timeout = 0x02,
        Retries = 0x03,
        Xoff = 0x04,
        Error = 0x05
    }
}
