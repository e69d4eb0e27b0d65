/*
 * Vault variant; Open is 1 and Close 2, with the three Normally and Permanently values at 3 to 5.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum PermanentNormalVaultSelection
    {
        Default,
        Open,
        Close,
        // Names the translation configuration (066) uses.
        Normally_Secured = 3,
        Normally_UnSecured = 4,
        Permanently_UnSecured = 5,
    }
}
