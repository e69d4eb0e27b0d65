/*
 * How a BACnet event is reported; None is 0, the default for unassigned fields.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Cnet")]
    public enum BACnetNotificationType
    {
        None,

        Alarm,

        Event
    }
}
