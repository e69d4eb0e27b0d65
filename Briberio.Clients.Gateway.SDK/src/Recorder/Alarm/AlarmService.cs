using Briberio.Clients.Gateway.SDK.Core;
using Briberio.Clients.Gateway.SDK.Events;
using System;
using System.Collections.Generic;

namespace Briberio.Clients.Gateway.SDK.Recorder.Alarm
{
    /// <summary>
    /// Keeps the running alarms of the session and the alarm profiles of the current profile.
    /// </summary>
    public class AlarmService : BaseService
    {
        private readonly Dictionary<string, AlarmEvent> _alarmEvents = new Dictionary<string, AlarmEvent>();
        private Dictionary<string, AlarmNode> _alarmProfiles = new Dictionary<string, AlarmNode>();

        public event EventHandler<AlarmEvent> AlarmStarted;
        public event EventHandler<AlarmEvent> AlarmStopped;
        public event EventHandler<ExceptionEventArgs> AlarmException;

        internal AlarmService(SessionContext aSessionContext) : base(aSessionContext) { }

        /// <summary>
        /// Alarm profiles keyed by profile id
        /// </summary>
        public IDictionary<string, AlarmNode> AlarmProfiles
        {
            get { lock (_alarmEvents) { return new Dictionary<string, AlarmNode>(_alarmProfiles); } }
        }

        /// <summary>
        /// Alarms that started and have not stopped
        /// </summary>
        public IList<AlarmEvent> RunningAlarms
        {
            get { lock (_alarmEvents) { return new List<AlarmEvent>(_alarmEvents.Values); } }
        }

        internal AlarmEvent GetAlarmEvent(string aEventId)
        {
            lock (_alarmEvents)
            {
                AlarmEvent alarmEvent;
                return aEventId != null && _alarmEvents.TryGetValue(aEventId, out alarmEvent) ? alarmEvent : null;
            }
        }

        internal void SetAlarmProfiles(Dictionary<string, AlarmNode> aAlarmProfiles)
        {
            lock (_alarmEvents)
            {
                _alarmProfiles = aAlarmProfiles;
            }
        }

        internal void OnAlarmStartEvent(AlarmEvent aAlarmEvent)
        {
            lock (_alarmEvents)
            {
                _alarmEvents[aAlarmEvent.EventId] = aAlarmEvent;
            }
            Raise(AlarmStarted, aAlarmEvent);
        }

        internal void OnAlarmStopEvent(AlarmEvent aAlarmEvent)
        {
            lock (_alarmEvents)
            {
                _alarmEvents.Remove(aAlarmEvent.EventId);
            }
            Raise(AlarmStopped, aAlarmEvent);
        }

        internal void OnAlarmException(ExceptionEventArgs aArgs)
        {
            Raise(AlarmException, aArgs);
        }

        private void Raise<T>(EventHandler<T> aHandler, T aArgs) where T : EventArgs
        {
            if (aHandler != null)
            {
                aHandler(this, aArgs);
            }
        }
    }
}
