namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// NotifiedAlarm is 0.
    /// </summary>
    public enum InputNotificationLevel
    {
        NotifiedAlarm,
        InternalCondition
    }
}
