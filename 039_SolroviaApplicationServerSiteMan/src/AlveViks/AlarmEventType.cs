namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// TimeOfDay is 0 and acts as the default.
    /// </summary>
    public enum AlarmEventType
    {
        TimeOfDay,
        AreaCondition
    }
}
