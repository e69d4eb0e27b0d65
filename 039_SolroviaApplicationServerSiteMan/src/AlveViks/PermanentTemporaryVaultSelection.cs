namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Default is 3, not 0.
    /// </summary>
    public enum PermanentTemporaryVaultSelection
    {
        None,
        Open,
        Close,
        Default
    }
}
