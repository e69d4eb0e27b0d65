/*
 * Authentication kinds 0 to 3, with DSA pinned at 4, the next number after AesEncryptedHash.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    [ConverterClass(ConverterClassAttribute.TargetLocation.DesktopOnly)]
    public enum MessageAuthenticationCodeType
    {
        None,
        Hmac,
        AesEncryptedMac,
        AesEncryptedHash,

        // Names the protocol-service configuration (056) uses.
        DSA = 4,
    }
}
