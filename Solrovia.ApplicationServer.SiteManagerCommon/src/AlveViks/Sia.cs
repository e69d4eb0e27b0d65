/*
 * Alarm categories; Undefined is 0, so an unassigned field reads as Undefined. Implicit values run
 * 0 to 12, ending at DoNotSend, and explicit members 13 to 20 follow. FireTrouble (4) and
 * FireTroubleAlarm (19) are separate values.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum Sia
    {
        Undefined,
        InternalUsedOnly,
        BurglaryAlarm,
        FireAlarm,
        FireTrouble,
        HoldupAlarm,
        MedicalAlarm,
        OpenClosed,
        PanicAlarm,
        SupervisoryAlarm,
        TamperAlarm,
       /// <summary>
       /// Only silences a spelling rule for Untyped; the member's value stays 11.
       /// </summary>
       [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Untyped")]
        UntypedZoneAlarm,
        DoNotSend,
        // Names the translation configuration (066) uses.
        ActivityAlarm = 13,
        GenericZoneAlarm = 14,
        EmergencyAlarm = 15,
        AccessDevicedTamperAlarm = 16,
        OpenCloseAlarm = 17,
        FireSupervisoryAlarm = 18,
        FireTroubleAlarm = 19,
        GenericAlarm = 20,
    }
}
