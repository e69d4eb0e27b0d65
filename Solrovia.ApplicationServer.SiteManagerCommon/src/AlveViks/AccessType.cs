namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// NoAccess is 0, so a default value means no access.
    /// </summary>
    public enum AccessType
    {
        NoAccess,
        Permanent,
        Duration,
        // Names the translation configuration (066) uses.
        Denied = 3,
        UnLimited = 4,
    }
}
