/*
 * Selection for an area without day mode; Default is 0, and the Normally and Permanently members
 * take 4 to 6 after RestrictedAndNightOnly at 3.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum PermanentNormalNoDayModeSelection
    {
        Default,
        Night,
        Restricted,
        // Names the translation configuration (066) uses.
        RestrictedAndNightOnly = 3,
        Normally_Secured = 4,
        Normally_UnSecured = 5,
        Permanently_UnSecured = 6,
    }
}
