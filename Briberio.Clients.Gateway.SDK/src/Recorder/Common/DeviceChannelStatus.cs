namespace Briberio.Clients.Gateway.SDK.Recorder.Common
{
    /// <summary>
    /// Status of a device channel as the server reports it; unknown text reads as Unknown.
    /// </summary>
    public enum DeviceChannelStatus
    {
        Unknown,
        OK,
        NoSignal,
        Disconnected,
        AccessDenied
    }
}
