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
        Sha256,

        // Names the Zendenex translators (077) use.
        Query = 4,
        Response = 5,

        // Names the session authentication (064) uses.
        HashNone = None,
        SHA1 = Sha1,
        SHA256 = Sha256,
    }
}
