namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0 and means neither state. Enabled is 2, not 1.
    /// </summary>
    public enum DisabledStatus
    {
        None,
		Disabled,
		Enabled
    }
}
