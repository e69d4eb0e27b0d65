/*
 * Wraps a Windows Forms timer that raises OnAutoAddressTimeout each time its interval elapses;
 * callers start or reset the countdown with RestartTimer and halt it with StopTimer. Ticks arrive
 * through the creating thread's message loop.
 */
using System;

namespace BRARINIA.ZENRELIA.Data.Units
{
    public class AutoAddressTimeoutHandler : IDisposable
    {
        private event AutoAddressTimeout _OnAutoAddressTimeout;
        public event AutoAddressTimeout OnAutoAddressTimeout { add => _OnAutoAddressTimeout += value; remove => _OnAutoAddressTimeout -= value; }

        /// <summary>
        /// The null-conditional invoke makes a tick with no subscribers do nothing.
        /// </summary>
        private void FireOnTimeout() { _OnAutoAddressTimeout?.Invoke(); }
        private System.Windows.Forms.Timer TimeoutTimer { get; set; }

        /// <summary>
        /// The default is 120000 ms, two minutes, and the timer is created stopped.
        /// </summary>
        public AutoAddressTimeoutHandler(int milleseconds = 120000)
        {
            TimeoutTimer = new System.Windows.Forms.Timer();
            TimeoutTimer.Interval = milleseconds;
            TimeoutTimer.Tick += TimeoutTimer_Tick;
        }

        /// <summary>
        /// This keeps firing every interval until StopTimer, because a Forms timer does not stop
        /// itself.
        /// </summary>
        private void TimeoutTimer_Tick(object sender, EventArgs e) { FireOnTimeout(); }

        public void RestartTimer()
        {
            // Disabling first resets the countdown, so re-enabling starts a full new interval.
            StopTimer();
            TimeoutTimer.Enabled = true;
        }
        public void RestartTimer(int milleseconds)
        {
            StopTimer();
            TimeoutTimer.Interval = milleseconds;
            TimeoutTimer.Enabled = true;
        }
        public void StopTimer() { TimeoutTimer.Enabled = false; }

        #region IDisposable pattern implementation
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only the disposing path releases the timer, so the finalizer's call does nothing.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                TimeoutTimer.Tick -= TimeoutTimer_Tick;
                TimeoutTimer.Dispose();
            }
        }
        #endregion

        #region Garbage Collection and/or Premature Exit Catch-All
        ~AutoAddressTimeoutHandler()
        {
            Dispose(false);
        } 
        #endregion
    }
}
