/*
 * BACnet event kinds. Codes 0x00 to 0x05 carry the event algorithm names, and 6 to 11 continue
 * with status names in the same numbering.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    public enum BacNetEvent
    {
        ChangeOfBitString = 0x00,
        ChangeOfState = 0x01,
        ChangeOfValue = 0x02,
        CommandFailure = 0x03,
        FloatingLimit = 0x04,
        OutOfRange = 0x05,
        // Names the translation configuration (066) uses.
        NewStatus = 6,
        StatusGood = 7,
        StatusNormal = 8,
        StatusFault = 9,
        StatusAlarm = 10,
        NoFirealarm = 11,
    }
}
