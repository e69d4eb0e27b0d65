/*
 * Card aliases CardOnly at 1, so ToString on 1 may print either name; None is 0.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum ReaderMode
    {
        None,
        CardOnly,
        Unlocked,
        Blocked,
        CardAndPin,

        // Names the protocol-service configuration (056) uses.
        Card1Pin2 = 5,
        Card2Pin1 = 6,
        Unused = 7,
        Card = CardOnly,
    }
}
