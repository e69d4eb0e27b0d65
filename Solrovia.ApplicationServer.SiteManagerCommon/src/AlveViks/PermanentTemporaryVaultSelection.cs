/*
 * Vault variant: Open (1) and Close (2) sit where Day and Night do elsewhere; Default is 3, and
 * the explicit members run 4 to 8.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum PermanentTemporaryVaultSelection
    {
        None,
        Open,
        Close,
        Default,
        // Names the translation configuration (066) uses.
        UseTemporaryTimes = 4,
        UsePermanentTimes = 5,
        TimeLockOff = 6,
        TimeLockNow = 7,
        Normal = 8,
    }
}
