/*
 * Session key length choices: None, 128-bit or 256-bit, numbered 0 to 2.
 */
namespace Solrovia.Emcs.ProtocolService.Contracts.Authentication
{
    public enum SessionKeySize
    {
        None = 0,
        Size128Bit = 1,
        Size256Bit = 2
    }
}
