using System.Collections.Generic;

namespace Ixdalin.Vms.SDK.Internal.Helpers
{
    /// <summary>
    /// Handler for a batch of alarms received from the server.
    /// </summary>
    internal delegate void AlarmsReceivedEventArgs(IEnumerable<AlarmData> alarms);

    /// <summary>
    /// Reads the current alarms and, while subscribed, raises the alarm changes of the server.
    /// </summary>
    internal interface IAlarmDispatcher
    {
        event AlarmsReceivedEventArgs AlarmsReceived;

        IEnumerable<AlarmData> GetAlarms();

        void Subscribe();

        void Unsubscribe();
    }
}
