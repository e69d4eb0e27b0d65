namespace Ixdalin.Vms.SDK.Internal
{
    /// <summary>
    /// Receiver of alarms; <see cref="AlarmReceiver"/> is its public base.
    /// </summary>
    internal interface IAlarmReceiver
    {
        void OnAlarm(AlarmData alarmData);
    }
}
