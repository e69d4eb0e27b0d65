/*
 * Notification levels; Alarm (3) and ALARM (5) differ only in case but are distinct values.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum InputNotificationLevel
    {
        NotifiedAlarm,
        InternalCondition,
        // Names the translation configuration (066) uses.
        Normal = 2,
        Alarm = 3,
        PRIORITY = 4,
        ALARM = 5,
    }
}
