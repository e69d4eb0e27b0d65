/*
 * Masks for an RTU address value: 63 covers bits 0 to 5, and 64 is bit 6.
 */
namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    public enum RtuAddressMask
    {
        None = 0,
        AddressMask = 63,
        Broadcast = 64,
    }
}
