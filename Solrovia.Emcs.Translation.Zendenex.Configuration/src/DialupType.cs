/*
 * Dialup types numbered 0 to 15. None is 8 rather than 0, so a new or default DialupType field
 * holds Type1, not None.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum DialupType
    {
        Type1 = 0x00,
        Type2 = 0x01,
        Type3 = 0x02,
        Type4 = 0x03,
        Type5 = 0x04,
        Type6 = 0x05,
        Type7 = 0x06,
        Type8 = 0x07,
        // Names the translation configuration (066) uses.
        None = 8,
        Linecard = 9,
        Dialback = 10,
        PeriodicHeartbeat = 11,
        Alarm = 12,
        Disaster = 13,
        DelayPacket = 14,
        AlarmReportsHeartbeat = 15,
    }
}
