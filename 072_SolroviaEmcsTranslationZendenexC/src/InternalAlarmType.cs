namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// The alarm type byte (byte 1) of an internal alarm event. Door lock and unlock alarms that
    /// are longer than 12 bytes carry elevator floor data.
    /// </summary>
    public enum InternalAlarmType
    {
        DoorLockAlarm = 1,
        DoorUnlockAlarm,
    }
}
