/*
 * BACnet event kinds; the suppression only silences a spelling rule for the BACnet prefix.
 * Implicit members run 0 to 5, ending with OutOfRange, and the explicit block continues from 6 to
 * 11.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
    public enum BACnetEventType
    {
        ChangeOfBitString,

        ChangeOfState,

        ChangeOfValue,

        CommandFailure,

        FloatingLimit,

        OutOfRange,
        // Names the translation configuration (066) uses.
        NewStatus = 6,
        StatusGood = 7,
        StatusNormal = 8,
        StatusFault = 9,
        StatusAlarm = 10,
        NoFirealarm = 11,
    }
}
