/*
 * Connection kinds; Ttc is 0, the default, and Tcp takes the last value, 5.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum TimeconConnectionType
    {
        Ttc,
        TimeconServer,
        // Names the translation configuration (066) uses.
        Tca1010 = 2,
        TimeconAccess = 3,
        Concentrator = 4,
        Tcp = 5,
    }
}
