/*
 * Vault action categories; None is 0, Interlock 2 and Timer 3, and the explicit block runs from
 * VaultUserDefined at 4 to Dial at 9.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum VaultActionCategory
    {
        None,
        WaitTime,
        Interlock,
        Timer,
        // Names the translation configuration (066) uses.
        VaultUserDefined = 4,
        VaultOpenClosed = 5,
        VaultUnlockedLocked = 6,
        Access = 7,
        Lock = 8,
        Dial = 9,
    }
}
