/*
 * Encryption settings. None is 0x00, codes 1 to 3 name key sizes, and 4 to 6 continue with
 * transport variants.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum Encryption
    {
        None = 0x00,
        Encrypt128 = 0x01,
        Encrypt192 = 0x02,
        Encrypt256 = 0x03,
        // Names the translation configuration (066) uses.
        EncryptedTCP = 4,
        EncryptedUDP = 5,
        AESEncryptedTCP = 6,
    }
}
