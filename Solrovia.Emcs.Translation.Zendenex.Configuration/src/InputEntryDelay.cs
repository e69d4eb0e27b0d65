/*
 * Entry delay choice for an input; None (0) is the default.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum InputEntryDelay
    {
        None = 0x00,
        Primary = 0x01,
        Secondary = 0x02,
        Pending = 0x03,
    }
}
