/*
 * Drives polling with a one-shot timer. Start fires a tick at once, and each tick raises
 * DoPollingEvent. ScheduleNext rearms the timer for one more tick after the interval, 500 ms by
 * default, but only while isActive is set. Stop clears that flag under the same lock, so no rearm
 * follows.
 */
using System;
using System.Threading;

namespace Ixdalin.Vms.SDK.Internal.Helpers
{
  internal class TimerBasedPollingScheduler : IPollingScheduler, IDisposable
  {
    public event Action DoPollingEvent;

    private const int DefaultPollingTimeInMilliseconds = 500;

    private readonly int pollingTimeInMilliseconds;
    private Timer pollingTimer;
    private readonly object pollingTimerSync = new object();

    private bool isActive;
    private bool isDisposed;

    public TimerBasedPollingScheduler()
      : this(DefaultPollingTimeInMilliseconds)
    {
    }

    public TimerBasedPollingScheduler(int pollingTimeInMilliseconds)
    {
      this.pollingTimeInMilliseconds = pollingTimeInMilliseconds;
      // The timer starts with infinite due time and period, so no tick occurs before Start.
      pollingTimer = new Timer(this.OnTimerTick);
    }

    public void Start()
    {
      lock (pollingTimerSync)
      {
        isActive = true;
        // A due time of 0 with an infinite period gives one immediate tick and no repeats.
        pollingTimer.Change(0, Timeout.Infinite);
      }
    }

    public void Stop()
    {
      lock (pollingTimerSync)
      {
        if (isActive)
        {
          isActive = false;
          pollingTimer.Change(Timeout.Infinite, Timeout.Infinite);
        }
      }
    }

    public void ScheduleNext()
    {
      lock (pollingTimerSync)
      {
        if (isActive)
        {
          // The interval counts from this call, not from the previous tick, so slow handlers
          // stretch the gap between polls.
          pollingTimer.Change(pollingTimeInMilliseconds, Timeout.Infinite);
        }
      }
    }

    private void OnTimerTick(object state)
    {
      // Runs on a thread-pool thread outside the lock.
      DoPollingEvent?.Invoke();
    }

    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    private void Dispose(bool isDisposing)
    {
      if (isDisposed)
      {
        return;
      }

      isDisposed = true;

      if (!isDisposing)
      {
        return;
      }

      // Taking the lock prevents a concurrent ScheduleNext or Start from touching the timer while
      // it is being disposed.
      lock (pollingTimerSync)
      {
        isActive = false;
        pollingTimer.Dispose();
        pollingTimer = null;
      }
    }
  }
}
