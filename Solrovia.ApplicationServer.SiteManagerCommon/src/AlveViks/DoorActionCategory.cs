/*
 * Door action categories; None is 0, and the explicit members from LockDown at 4 to RTEState at 9
 * follow Interlock at 3.
 */
namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    public enum DoorActionCategory
    {
        None,
        Egress,
        Contact,
        Interlock,
        // Names the translation configuration (066) uses.
        LockDown = 4,
        LockDownAlarm = 5,
        Momentary = 6,
        LockUnlockState = 7,
        DoorState = 8,
        RTEState = 9,
    }
}
