using System.Collections.Generic;

namespace Briberio.Clients.Gateway.SDK.Recorder.Alarm
{
    /// <summary>
    /// How an alarm is configured at the recorder: its trigger and its actions.
    /// </summary>
    public class AlarmConfiguration
    {
        private IList<AlarmAction> _alarmActions = new List<AlarmAction>();

        public string ConfigurationId { get; internal set; }

        public AlarmPriority AlarmPriority { get; internal set; }

        public AlarmTrigger AlarmTrigger { get; internal set; }

        /// <summary>
        /// The actions in the order the server gave them
        /// </summary>
        public IList<AlarmAction> AlarmActions
        {
            get { return _alarmActions; }
        }

        internal void SetAlarmActions(List<AlarmAction> aAlarmActions)
        {
            _alarmActions = aAlarmActions;
        }
    }

    /// <summary>
    /// Trigger of an alarm: an event of a channel
    /// </summary>
    public class AlarmTrigger
    {
        public AlarmTriggerType TriggerType { get; internal set; }
        public string ChannelNumber { get; internal set; }
        public string ChannelName { get; internal set; }
        public int EventNumber { get; internal set; }
        public string EventName { get; internal set; }
        public bool ActiveUntilAcknowledged { get; internal set; }
    }

    /// <summary>
    /// Trigger that can be ended by a second event
    /// </summary>
    public class AlarmDataTrigger : AlarmTrigger
    {
        public bool UseEndEvent { get; internal set; }
        public int EndEventNumber { get; internal set; }
        public string EndEventName { get; internal set; }
    }

    /// <summary>
    /// Data trigger on metadata, optionally limited to zones
    /// </summary>
    public class AlarmMetadataTrigger : AlarmDataTrigger
    {
        public bool UseZone { get; internal set; }
        public int ZoneNumber { get; internal set; }
        public bool UseEndZone { get; internal set; }
        public int EndZoneNumber { get; internal set; }
    }

    /// <summary>
    /// One action of an alarm, on a channel of the recorder
    /// </summary>
    public class AlarmAction
    {
        public AlarmAction(AlarmActionType aActionType)
        {
            ActionType = aActionType;
        }

        public AlarmActionType ActionType { get; private set; }
        public string ChannelNumber { get; internal set; }
        public string ChannelName { get; internal set; }
    }

    public class DisableAlarmsAction : AlarmAction
    {
        public DisableAlarmsAction() : base(AlarmActionType.DisableAlarms) { }

        /// <summary>
        /// How long the alarms are disabled
        /// </summary>
        public int Time { get; internal set; }
    }

    public class AudioSetCalendarAction : AlarmAction
    {
        public AudioSetCalendarAction() : base(AlarmActionType.AudioSetCalendar) { }

        public AudioRecording AudioRecording { get; internal set; }
    }

    public class VideoOutputPresetAction : AlarmAction
    {
        public VideoOutputPresetAction() : base(AlarmActionType.VideoOutputPreset) { }

        public string CameraName { get; internal set; }
    }

    public class VideoOutputProgramAction : AlarmAction
    {
        public VideoOutputProgramAction() : base(AlarmActionType.VideoOutputProgram) { }

        public string Program { get; internal set; }
    }

    public class DomePresetAction : AlarmAction
    {
        public DomePresetAction() : base(AlarmActionType.DomePreset) { }

        public string Preset { get; internal set; }
    }

    public class DomeProgramAction : AlarmAction
    {
        public DomeProgramAction() : base(AlarmActionType.DomeProgram) { }

        public string Program { get; internal set; }
    }
}
