namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Normal is 0 and is the default.
    /// </summary>
    public enum AreaType
    {
        Normal,
        Vault,
        // Names the translation configuration (066) uses.
        VaultArea = 2,
        NormalArea = 3,
    }
}
