namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// TimeOfDay is 0 and acts as the default.
    /// </summary>
    public enum AlarmEventType
    {
        TimeOfDay,
        AreaCondition,
        // Names the translation configuration (066) uses.
        Custom = 2,
        Fixed = 3,
    }
}
