namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// The type of hash algorithm used on the message.
    /// </summary>
    public enum HashType
    {
        /// <summary>
        /// No hashing algorithm used.
        /// </summary>
        None,

        /// <summary>
        /// MD5 hash algorithm.
        /// </summary>
        MD5,

        /// <summary>
        /// SHA1 hash algorithm.
        /// </summary>
        Sha1,

        /// <summary>
        /// SHA256 hash algorithm.
        /// </summary>
        Sha256
    }
}
