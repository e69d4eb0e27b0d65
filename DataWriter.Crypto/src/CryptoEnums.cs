namespace DataWriter.Crypto
{
    /// <summary>
    /// What a crypto operation does with its input. Encrypt is the name some callers use for Crypt.
    /// </summary>
    public enum CryptoAction
    {
        Crypt,
        Decrypt,
        Sign,
        Encrypt = Crypt
    }

    /// <summary>
    /// Hash used when signing (and by the hash-only operation).
    /// </summary>
    public enum HashType
    {
        none,
        md5,
        sha1,
        sha256,
        sha512,
        ripemd160,
        crc32,
        crc32_reversed,
        crc8v
    }

    /// <summary>
    /// Kind of key an operation works with.
    /// </summary>
    public enum CryptoCategory
    {
        Symmetric,
        Asymmetric
    }

    /// <summary>
    /// MAC computed by a symmetric operation when it signs.
    /// </summary>
    public enum MACType
    {
        CMAC,
        CBC_MAC
    }

    /// <summary>
    /// Form in which an asymmetric key is exported: the .NET XML key form or the CSP key blob.
    /// </summary>
    public enum KeyFormat
    {
        Xml,
        Blob
    }
}
