/*
 * Request kinds sent over BACnet; None is 0, the default. WriteProperty and WritePropertyMultiple
 * are 1 and 2, and the explicit block starts with ReadPresentValue at 5, right after
 * UnconfirmedEventNotify at 4.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
    public enum BACnetRequestType
    {
        None,

        WriteProperty,

        WritePropertyMultiple,

        ConfirmedEventNotify,

        UnconfirmedEventNotify,
        // Names the translation configuration (066) uses.
        ReadPresentValue = 5,
        WriteOn = 6,
        WriteOff = 7,
        WriteDouble = 8,
        WriteFloat = 9,
    }
}
