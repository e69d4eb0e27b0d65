namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// TimeScheduleConfiguration is 0.
    /// </summary>
    public enum OpenTimeScheduleType
    {
        TimeScheduleConfiguration,
        CustomTimeSchedule
    }
}
