/*
 * Isolated (1) and Isolate (4) are distinct values, as are Deisolated (2) and Deisolate (5); None
 * is 0.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum IsolatedStatus
    {
        None,
        Isolated,
        Deisolated,
        // Names the translation configuration (066) uses.
        NotIsolated = 3,
        Isolate = 4,
        Deisolate = 5,
        LOGOFF = 6,
        LOGON = 7,
    }
}
