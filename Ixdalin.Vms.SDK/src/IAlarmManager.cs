namespace Ixdalin.Vms.SDK
{
  using System.Collections.Generic;

  /// <summary>
  /// Define commands that control the alarms in the VMS.
  /// </summary>
  public interface IAlarmManager
  {
    /// <summary>
    /// Is alarm list empty.
    /// </summary>
    /// <returns>True if alarm list does not contain recorder and workflow alarms.</returns>
    bool IsAlarmListEmpty();

    /// <summary>
    /// Is alarm list empty.
    /// </summary>
    /// <param name="filter">Alarm filter.</param>
    /// <returns>True if alarm list does not contain filtered alarms.</returns>
    bool IsAlarmListEmpty(FilterAlarmType filter);

    /// <summary>
    /// Returns current alarms.
    /// </summary>
    /// <returns>Alarms that exist currently.</returns>
    IEnumerable<AlarmData> GetAlarms();

    /// <summary>
    /// Registers the receiver class.
    /// When the alarm manager receives alarms it forwards them to the
    /// C# events published by the alarm receiver and then packed in an AlarmEventArgs.
    /// </summary>
    /// <param name="alarmReceiver">Alarm receiver gets alarm updates.</param>
    /// <returns>True if registration was allowed, otherwise false.
    /// If SDK service is shut down, false is returned to indicate client.</returns>
    bool Register(AlarmReceiver alarmReceiver);

    /// <summary>
    /// Unregisters the current receiver class for alarms.
    /// </summary>
    /// <param name="alarmReceiver">Alarm receiver gets alarm updates.</param>
    /// <returns>True if unregistration was allowed, otherwise false.</returns>
    bool Unregister(AlarmReceiver alarmReceiver);

    /// <summary>
    /// Accepts the alarm with <paramref name="alarmData"/>.
    /// </summary>
    /// <param name="alarmData">The alarm information from <see cref="AlarmManager.GetAlarms"/> or <see cref="AlarmEventArgs"/>.</param>
    /// <returns>Result of alarm acceptation.</returns>
    ChangeStateResult Accept(AlarmData alarmData);

    /// <summary>
    /// Clears the alarm with <paramref name="alarmData"/>.
    /// </summary>
    /// <param name="alarmData">The alarm information from <see cref="AlarmManager.GetAlarms"/> or <see cref="AlarmEventArgs"/>.</param>
    /// <returns>Result of alarm clearing.</returns>
    ChangeStateResult Clear(AlarmData alarmData);

    /// <summary>
    /// Cancels acceptation of the alarm with <paramref name="alarmData"/>.
    /// </summary>
    /// <param name="alarmData">The alarm information from <see cref="AlarmManager.GetAlarms"/> or <see cref="AlarmEventArgs"/>.</param>
    /// <returns>Result of alarm unacceptation.</returns>
    ChangeStateResult Unaccept(AlarmData alarmData);

    /// <summary>
    /// If triggering event has attribute data it can be obtained by this method.
    /// Note: The hidden data can't be accessed, since Constants.HiddenAttributePrefix is not contained in attribute key.
    /// </summary>
    /// <param name="alarmData">The alarm information from <see cref="AlarmManager.GetAlarms"/> or <see cref="AlarmEventArgs"/>.</param>
    /// <returns>Data associated with event, or null if data is unavailable.</returns>
    EventData GetTriggeringEventData(AlarmData alarmData);
  }
}
