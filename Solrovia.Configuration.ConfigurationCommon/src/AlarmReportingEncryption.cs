/*
 * Selects alarm report encryption: none, or AES with 128, 192 or 256-bit keys.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    public enum AlarmReportingEncryption
    {
        None = 0,

        Aes128 = 1,

        Aes192 = 2,

        Aes256 = 3
    }
}
