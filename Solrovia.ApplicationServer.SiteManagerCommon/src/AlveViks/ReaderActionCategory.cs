/*
 * Actions a reader can take or report. None is 0, the default; the implicit members run to
 * ExtendAccess at 10, and the explicit block continues from 11 to 30 without gaps. Passback (6)
 * and AntiPassback (11) are separate values, as are Unlock (1) and Lock (12).
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum ReaderActionCategory
    {
        None,
        Unlock,
        Restore,
        Buzzer,
        GreenLed,
        RedLed,
        Passback,
        SystemId,
        TimeZone,
        PinOverride,
        ExtendAccess,
        // Names the translation configuration (066) uses.
        AntiPassback = 11,
        Lock = 12,
        Momentary = 13,
        AccessGranted = 14,
        Offline = 15,
        Timed = 16,
        Armed = 17,
        KeypadFacilityCode = 18,
        RequestToExit = 19,
        RequestToExitHeld = 20,
        CardRead = 21,
        CardTimeExpired = 22,
        Entry = 23,
        Exit = 24,
        PersonDetected = 25,
        WandState = 26,
        PINPadState = 27,
        RTEState = 28,
        PassForced = 29,
        PassLockout = 30,
    }
}
