namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Default is 3, and None (0) is the unset value.
    /// </summary>
    public enum PermanentTemporaryNoDayModeSelection
    {
        None,
        Night,
        Restricted,
        Default
    }
}
