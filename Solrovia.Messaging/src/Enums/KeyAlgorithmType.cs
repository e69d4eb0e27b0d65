namespace Solrovia.Messaging.Enums
{
    /// <summary>
    /// The type of algorithm to use when signing or encrypting messages.
    /// </summary>
    public enum KeyAlgorithmType
    {
        /// <summary>
        /// No specific key algorithm type.
        /// </summary>
        None,

        /// <summary>
        /// Diffie-Hellman key exchange algorithm.
        /// </summary>
        DiffieHellman,

        /// <summary>
        /// AES-Hash algorithm.
        /// </summary>
        AesHash,

        /// <summary>
        /// Exclusive Or algorithm.
        /// </summary>
        Xor,

        // Names the session authentication (064) uses.
        AES = AesHash,
        Dummy = None,
        // Name the rules engine (065) uses.
        Aes256 = 4
    }
}
