/*
 * Turns scheduler ticks into AlarmsReceived events. Subscribe registers with the service and then
 * starts the scheduler. Each Polling call fetches recent alarms, maps them to AlarmData and calls
 * ScheduleNext to arm the next tick. Unsubscribe detaches, stops and unregisters.
 * RegisterForAlarms and GetRecentAlarms are virtual so subclasses can reshape the batches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Ixdalin.Vms.SDK.Internal.ServerSdkContracts;

namespace Ixdalin.Vms.SDK.Internal.Helpers
{
  internal class PollingAlarmDispatcher : IAlarmDispatcher, IDisposable
  {
    private readonly IPollingScheduler pollingScheduler;
    /// <summary>
    /// Set only by the public constructor, which creates its own scheduler; an injected scheduler
    /// is stopped on Dispose but not disposed.
    /// </summary>
    private readonly bool schedulerDisposeRequired;
    private readonly IAlarmManagerSdkService alarmManagerSdkService;
    private readonly ISdkLogger sdkLogger;
    private bool isDisposed;

    public PollingAlarmDispatcher(IAlarmManagerSdkService alarmManagerSdkService, ISdkLogger sdkLogger)
      : this(alarmManagerSdkService, new TimerBasedPollingScheduler(), sdkLogger)
    {
      this.schedulerDisposeRequired = true;
    }

    internal PollingAlarmDispatcher(IAlarmManagerSdkService alarmManagerSdkService, IPollingScheduler pollingScheduler, ISdkLogger sdkLogger)
    {
      this.alarmManagerSdkService = alarmManagerSdkService;
      this.pollingScheduler = pollingScheduler;
      this.sdkLogger = sdkLogger;
    }

    public IEnumerable<AlarmData> GetAlarms()
    {
      this.EnsureNotDisposed();
      var alarmProperties = alarmManagerSdkService.GetCurrentAlarms();
      // A null reply becomes an empty sequence. Select is lazy, so mapping happens each time the
      // caller enumerates.
      return alarmProperties?.Select(MapAlarmData) ?? Enumerable.Empty<AlarmData>();
    }

    public event AlarmsReceivedEventArgs AlarmsReceived;

    public void Subscribe()
    {
      this.EnsureNotDisposed();
      this.RegisterForAlarms();

      // Removing before adding keeps a single handler when Subscribe is called again, so one tick
      // never polls twice.
      pollingScheduler.DoPollingEvent -= this.Polling;
      pollingScheduler.DoPollingEvent += this.Polling;
      pollingScheduler.Start();
    }

    public void Unsubscribe()
    {
      this.EnsureNotDisposed();

      pollingScheduler.DoPollingEvent -= this.Polling;
      pollingScheduler.Stop();
      // The scheduler is stopped before the service is unregistered, so no poll is armed after
      // unregistration.
      alarmManagerSdkService.UnregisterFromAlarms();
    }

    protected virtual AlarmProperties[] RegisterForAlarms()
    {
      return alarmManagerSdkService.RegisterForAlarms();
    }

    protected virtual AlarmProperties[] GetRecentAlarms()
    {
      return alarmManagerSdkService.GetRecentAlarms();
    }

    /// <summary>
    /// Runs on the scheduler's callback. A faulted service skips ScheduleNext, which ends polling
    /// until Start is called again.
    /// </summary>
    private void Polling()
    {
      AlarmProperties[] alarmProperties;

      try
      {
        alarmProperties = this.GetRecentAlarms();
      }
      catch (Exception e) when (ExceptionHelper.IsCatchRequired(e, true))
      {
        // Any other caught exception is logged and polling continues on the next interval; only a
        // faulted service stops it.
        sdkLogger?.WriteLog("Internal exception in AlarmManager", e);

        if (e is SdkCommunicationException communicationException && communicationException.IsSdkServiceFaulted)
        {
          pollingScheduler.Stop();
        }
        else
        {
          pollingScheduler.ScheduleNext();
        }
        return;
      }

      // A null reply raises no event but keeps the polling chain alive.
      if (alarmProperties == null)
      {
        pollingScheduler.ScheduleNext();
        return;
      }

      // An empty batch raises no event.
      if (alarmProperties.Any())
      {
        // The argument is a lazy projection, so each enumeration by a handler builds new AlarmData
        // objects.
        AlarmsReceived?.Invoke(alarmProperties.Select(MapAlarmData));
      }

      // Rearming only after handlers return means, with a one-shot timer, the next poll cannot
      // overlap this one.
      pollingScheduler.ScheduleNext();
    }

    private void EnsureNotDisposed()
    {
      if (this.isDisposed)
      {
        throw new ObjectDisposedException(this.GetType().Name);
      }
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool disposing)
    {
      if (this.isDisposed)
      {
        return;
      }

      // The flag is set before cleanup, so repeated Dispose calls return early, and later public
      // calls throw ObjectDisposedException.
      this.isDisposed = true;

      if (disposing)
      {
        pollingScheduler.DoPollingEvent -= this.Polling;
        pollingScheduler.Stop();
        if (this.schedulerDisposeRequired && pollingScheduler is IDisposable)
        {
          ((IDisposable)pollingScheduler).Dispose();
        }
      }
    }

    /// <summary>
    /// The event source comes from DeviceId. Identity comes from the ServerId and DeviceId parts of
    /// AlarmId, and the state goes through two conversions to AlarmState.
    /// </summary>
    private static AlarmData MapAlarmData(AlarmProperties alarmProperties)
    {
      var eventSource = new Device(alarmProperties.DeviceId.DeviceId, alarmProperties.DeviceId.ServerId);
      return new AlarmData(
        alarmProperties.DisplayName,
        alarmProperties.AlarmId.ServerId,
        alarmProperties.AlarmId.DeviceId,
        alarmProperties.AlarmState.ConvertToAlarmLifeCycleStateEnum().ToAlarmState(),
        alarmProperties.Comment,
        alarmProperties.ColorArgb,
        alarmProperties.Priority,
        eventSource,
        alarmProperties.TriggeringEventTimeUtc,
        alarmProperties.AlarmDescriptorKey);
    }
  }
}
