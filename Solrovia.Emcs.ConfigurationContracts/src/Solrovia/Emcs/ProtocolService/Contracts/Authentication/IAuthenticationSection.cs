namespace Solrovia.Emcs.ProtocolService.Contracts.Authentication
{
    using Solrovia.Messaging.Enums;

    /// <summary>
    /// The authentication section interface.
    /// </summary>
    public interface IAuthenticationSection
    {
        /// <summary>
        /// Gets the default mac algorithm.
        /// </summary>
        MacType DefaultMacAlgorithm { get; }

        /// <summary>
        /// Gets the default hash algorithm.
        /// </summary>
        HashType DefaultHashAlgorithm { get; }

        /// <summary>
        /// Gets the default key algorithm.
        /// </summary>
        KeyAlgorithmType DefaultKeyAlgorithm { get; }

        /// <summary>
        /// Gets a value indicating whether to use a 256 bit key.
        /// </summary>
        bool Default256BitKey { get; }

        /// <summary>
        /// Gets a value indicating whether to allow none mac.
        /// </summary>
        bool AllowMacNone { get; }

        /// <summary>
        /// Gets a value indicating whether to allow hmac.
        /// </summary>
        bool AllowMacHmac { get; }

        /// <summary>
        /// Gets a value indicating whether to allow encrypted hash.
        /// </summary>
        bool AllowMacEncrypted { get; }

        /// <summary>
        /// Gets a vlue indicating whether to allow MD5.
        /// </summary>
        bool AllowHashMD5 { get; }

        /// <summary>
        /// Gets a vlue indicating whether to allow SHA1.
        /// </summary>
        bool AllowHashSha1 { get; }

        /// <summary>
        /// Gets a vlue indicating whether to allow SHA256.
        /// </summary>
        bool AllowHashSha256 { get; }

        /// <summary>
        /// Gets a value indicating whether to allow none key algorithm.
        /// </summary>
        bool AllowKeyAlgorithmNone { get; }

        /// <summary>
        /// Gets a value indicating whether to allow diffie hellman key algorithm.
        /// </summary>
        bool AllowKeyAlgorithmDiffieHellman { get; }

        /// <summary>
        /// Gets a value indicating whether to allow one way aes key algorithm.
        /// </summary>
        bool AllowKeyAlgorithmAesHash { get; }

        /// <summary>
        /// Gets a value indicating whether to allow 128 size session key size.
        /// </summary>
        bool AllowSessionKeySize128 { get; }

        /// <summary>
        /// Gets a value indicating whether to allow 256 size session key size.
        /// </summary>
        bool AllowSessionKeySize256 { get; }

        /// <summary>
        /// Gets if a subordinate controller should automatically be decommissioned when it broadcasts an incorrect password.
        /// </summary>
        bool AutoDecommission { get; }
    }
}
