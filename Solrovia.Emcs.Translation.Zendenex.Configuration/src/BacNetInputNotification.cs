/*
 * How a BACnet input reports: the first names take 0 to 2 and the later names 3 to 5.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum BacNetInputNotification
    {
        NotConfigured = 0x00,
        IntrinsicAlarm = 0x01,
        IntrinsicEvent = 0x02,
        // Names the translation configuration (066) uses.
        None = 3,
        Alarm = 4,
        Event = 5,
    }
}
