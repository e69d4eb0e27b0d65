namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// The type of MAC mechanism.
    /// </summary>
    public enum MacType
    {
        /// <summary>
        /// No mac mechanism.
        /// </summary>
        None,

        /// <summary>
        /// HMAC mechanism.
        /// </summary>
        Hmac,

        /// <summary>
        /// Encrypted mac mechanism.
        /// </summary>
        EncryptedMac,

        /// <summary>
        /// Encrypted hash mechanism.
        /// </summary>
        EncryptedHash,

        // Names the session authentication (064) uses.
        MacNone = None,
        HMAC = Hmac,
        Encrypted = EncryptedMac,
        Fips113 = EncryptedMac
    }
}
