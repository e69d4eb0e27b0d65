/*
 * Reader reset kinds; None is 0, and the explicit members run 3 to 6 after LatchedAlarms.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum ReaderResetType
    {
        None,
        Passback,
        LatchedAlarms,
        // Names the translation configuration (066) uses.
        PasscodeCount = 3,
        LockOut = 4,
        DailyScheduled = 5,
        AntiPassBackResetOutput = 6,
    }
}
