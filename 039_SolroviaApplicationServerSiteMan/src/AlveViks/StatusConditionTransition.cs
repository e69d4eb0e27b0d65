namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// Enter is 0.
    /// </summary>
    public enum StatusConditionTransition
    {
        Enter,
        Exit,

        // Activated for a time, then deactivated.
        ActivatedDeactivated
    }
}
