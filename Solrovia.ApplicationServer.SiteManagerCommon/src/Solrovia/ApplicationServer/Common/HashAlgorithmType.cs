namespace Solrovia.ApplicationServer.Common
{
    /// <summary>
    /// Hash algorithm to hash header information and attachment data 
    /// independently or together when message is sent out.
    /// </summary>
    public enum HashAlgorithmType
    {
        // Do not change this order.  Otherwise, database is upgraded
        // and all existing rules will be affected.
        // Add new algorithm at the end of the list when needed.

        /// <summary>
        /// MD5 Hashing algorithm is used
        /// </summary>
        // This value must be 0 to match database definition.
        MD5 = 0,

        /// <summary>
        /// SHA256 Hashing algorithm is used
        /// </summary>
        // This value must be 1 to match database definition.
        Sha256 = 1,

        // Names the protocol-service configuration (056) uses.
        SHA1 = 2,
    }
}
