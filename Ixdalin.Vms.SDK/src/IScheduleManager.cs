namespace Ixdalin.Vms.SDK
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Commands that read the schedules of the VMS.
  /// </summary>
  public interface IScheduleManager : IDeviceManager
  {
    /// <summary>
    /// Gets the schedule with the given id; an unknown id gives an empty handle.
    /// </summary>
    Schedule GetScheduleById(Guid id);

    /// <summary>
    /// Gets the schedule with the given name.
    /// </summary>
    Schedule GetScheduleByName(string name);

    /// <summary>
    /// Lists all schedules with name, connection state and network address.
    /// </summary>
    IList<DeviceInfo<Schedule>> GetScheduleInfoList();

    /// <summary>
    /// Tells whether the schedule is active now.
    /// </summary>
    bool IsScheduleActive(Schedule schedule);

    /// <summary>
    /// Gets all schedules.
    /// </summary>
    Schedule[] GetAllSchedules();

    /// <summary>
    /// Gets the recording schedules.
    /// </summary>
    Schedule[] GetRecordingSchedules();

    /// <summary>
    /// Gets the task schedules.
    /// </summary>
    Schedule[] GetTaskSchedules();

    /// <summary>
    /// Gets the coming transitions of the schedule in local time.
    /// </summary>
    IEnumerable<ScheduleStateTransition> GetScheduleStateTransitions(string scheduleName);

    /// <summary>
    /// Gets the coming transitions of the schedule in UTC.
    /// </summary>
    IEnumerable<ScheduleStateTransition> GetScheduleStateTransitionsUtc(string scheduleName);
  }
}
