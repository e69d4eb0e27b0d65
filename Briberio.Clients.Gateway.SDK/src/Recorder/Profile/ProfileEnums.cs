namespace Briberio.Clients.Gateway.SDK.Recorder.Profile
{
    public enum NodeType
    {
        Site,
        Camera,
        PtzCamera,
        DigitalInput,
        DigitalOutput,
        Alarm
    }

    /// <summary>
    /// State of a device as the profile gives it; unknown text reads as Unknown.
    /// </summary>
    public enum DeviceStatus
    {
        Unknown,
        OK,
        NoSignal,
        Disconnected,
        On,
        Off
    }

    /// <summary>
    /// Default action of a digital output
    /// </summary>
    public enum DigitalOutputAction
    {
        On,
        Off,
        Pulse
    }
}
