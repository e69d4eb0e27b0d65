/*
 * Adds a synthetic Created stage to polled alarms. The first time an alarm id shows up Active, a
 * clone set to Created is emitted just before it. Ids seen in any non-cleared state are
 * remembered, and they are forgotten once the alarm is reported Cleared.
 */
using System.Collections.Generic;
using System.Linq;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.Helpers
{
  internal class AlarmDispatcherEmulatingCreatedAlarmState : PollingAlarmDispatcher
  {
    /// <summary>
    /// Ids of alarms seen in a non-cleared state; only Active alarms missing from this set get a
    /// Created copy.
    /// </summary>
    private readonly HashSet<BigId> knownAlarms = new HashSet<BigId>();

    public AlarmDispatcherEmulatingCreatedAlarmState(IAlarmManagerSdkService alarmManagerSdkService, ISdkLogger sdkLogger)
      : base(alarmManagerSdkService, sdkLogger)
    {
    }

    internal AlarmDispatcherEmulatingCreatedAlarmState(IAlarmManagerSdkService alarmManagerSdkService, IPollingScheduler pollingScheduler, ISdkLogger sdkLogger)
      : base(alarmManagerSdkService, pollingScheduler, sdkLogger)
    {
    }

    protected override AlarmProperties[] RegisterForAlarms()
    {
      // Alarms that already exist at registration are marked known, so the first poll gives them
      // no Created entry.
      var currentAlarms = base.RegisterForAlarms();
      this.UpdateKnownAlarms(currentAlarms);
      return currentAlarms;
    }

    protected override AlarmProperties[] GetRecentAlarms()
    {
      var rawAlarms = base.GetRecentAlarms();
      // ToArray runs the emulation before UpdateKnownAlarms. Left lazy, it would run later against
      // the updated set and never emit Created.
      var emulatedAlarms = rawAlarms.SelectMany(this.EmulateAlarmInStateCreated).ToArray();
      this.UpdateKnownAlarms(rawAlarms);
      return emulatedAlarms;
    }

    private IEnumerable<AlarmProperties> EmulateAlarmInStateCreated(AlarmProperties alarm)
    {
      // The set is only updated after the whole batch, so an id that appears Active twice in one
      // batch gets two Created copies.
      if (!this.knownAlarms.Contains(alarm.AlarmId) &&
          alarm.AlarmState == AlarmProperties_AlarmState.Active)
      {
        var alarmInStateCreated = alarm.Clone();
        alarmInStateCreated.AlarmState = AlarmProperties_AlarmState.Created;
        yield return alarmInStateCreated;
      }

      yield return alarm;
    }

    private void UpdateKnownAlarms(AlarmProperties[] alarms)
    {
      // Adds come before removals, so an id that appears both cleared and not cleared in one batch
      // ends up removed.
      var alarmsThatAreNotCleared = alarms.Where(alarm => alarm.AlarmState != AlarmProperties_AlarmState.Cleared);
      var alarmsThatAreCleared = alarms.Where(alarm => alarm.AlarmState == AlarmProperties_AlarmState.Cleared);

      foreach (var alarmId in alarmsThatAreNotCleared.Select(alarm => alarm.AlarmId).Distinct())
      {
        this.knownAlarms.Add(alarmId);
      }

      foreach (var alarmId in alarmsThatAreCleared.Select(alarm => alarm.AlarmId).Distinct())
      {
        this.knownAlarms.Remove(alarmId);
      }
    }
  }
}
