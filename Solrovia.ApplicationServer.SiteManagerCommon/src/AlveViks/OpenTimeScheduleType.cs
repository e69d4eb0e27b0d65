namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// TimeScheduleConfiguration is 0.
    /// </summary>
    public enum OpenTimeScheduleType
    {
        TimeScheduleConfiguration,
        CustomTimeSchedule,
        // Names the translation configuration (066) uses.
        TenMinute = 2,
        FiveMinute = 3,
        Standard = 4,
        Extended = 5,

        // Names the protocol-service configuration (056) uses.
        FixedPerWeek = 6,
    }
}
