/*
 * Parity choice for a card format; Even is 0, the default.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum CardFormatParityType
    {
        Even,
        Odd
    }
}
