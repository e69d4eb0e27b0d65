namespace Briberio.Clients.Gateway.SDK.Recorder.Alarm
{
    /// <summary>
    /// Kind of an "alarm/event" message (its Event header)
    /// </summary>
    public enum AlarmEventType
    {
        Unknown,
        AlarmStart,
        AlarmStop,
        AcknowledgeError
    }

    /// <summary>
    /// Priority of an alarm configuration, sent as its number
    /// </summary>
    public enum AlarmPriority
    {
        None = 0,
        Low = 1,
        Medium = 2,
        High = 3
    }

    /// <summary>
    /// What starts an alarm; sent as the enum name
    /// </summary>
    public enum AlarmTriggerType
    {
        Unknown,
        DigitalInput,
        Motion,
        VideoLoss,
        Data,
        Metadata
    }

    /// <summary>
    /// What an alarm does; one member per action element of the alarm configuration
    /// </summary>
    public enum AlarmActionType
    {
        CameraRecording,
        AudioRecording,
        CameraPrerecording,
        AudioPrerecording,
        DigitalOutput,
        VideoOutputPreset,
        VideoOutputProgram,
        DomePreset,
        DomeProgram,
        CameraSetMotionMask,
        AudioSetCalendar,
        Email,
        DisableAlarms,
        LastAction
    }

    /// <summary>
    /// Audio recording setting an AudioSetCalendar action applies (its "block" attribute)
    /// </summary>
    public enum AudioRecording
    {
        Allowed,
        Blocked
    }
}
