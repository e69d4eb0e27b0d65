using System;

namespace Briberio.Clients.Gateway.SDK.Recorder.Alarm
{
    /// <summary>
    /// One running or ended alarm.
    /// </summary>
    public class AlarmEvent : EventArgs
    {
        public AlarmEvent(string aEventId, string aConfigurationId, AlarmConfiguration aAlarmConfiguration, long aStartTime)
        {
            EventId = aEventId;
            ConfigurationId = aConfigurationId;
            AlarmConfiguration = aAlarmConfiguration;
            StartTime = aStartTime;
        }

        public string EventId { get; private set; }

        public string ConfigurationId { get; private set; }

        public AlarmConfiguration AlarmConfiguration { get; private set; }

        /// <summary>
        /// Start in epoch milliseconds (UTC)
        /// </summary>
        public long StartTime { get; private set; }

        /// <summary>
        /// Stop in epoch milliseconds (UTC), 0 while the alarm runs
        /// </summary>
        public long StopTime { get; internal set; }
    }
}
