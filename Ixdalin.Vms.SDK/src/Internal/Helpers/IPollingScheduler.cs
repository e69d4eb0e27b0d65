using System;

namespace Ixdalin.Vms.SDK.Internal.Helpers
{
    /// <summary>
    /// Fires the polling of a dispatcher: once at Start, then again after each ScheduleNext.
    /// </summary>
    internal interface IPollingScheduler
    {
        event Action DoPollingEvent;

        void Start();

        void Stop();

        void ScheduleNext();
    }
}
