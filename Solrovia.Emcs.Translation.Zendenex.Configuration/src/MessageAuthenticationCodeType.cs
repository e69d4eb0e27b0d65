/*
 * Message authentication choice; None (0x00) is the default.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
	public enum MessageAuthenticationCodeType
	{
		None = 0x00,
		Hmac = 0x01,
        AesEncryptedMac = 0x02,
        AesEncryptedHash = 0x03
	}
}
