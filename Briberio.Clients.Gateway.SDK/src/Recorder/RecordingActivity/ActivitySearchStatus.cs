namespace Briberio.Clients.Gateway.SDK.Recorder.RecordingActivity
{
    /// <summary>
    /// Result of an activity search; unknown text reads as Unknown.
    /// </summary>
    public enum ActivitySearchStatus
    {
        Unknown,
        OK,
        NoData,
        Failed
    }
}
