namespace Briberio.Clients.Gateway.SDK.Recorder.Service.Communication
{
    /// <summary>
    /// Period an activity search covers, starting at the search time; sent as the enum name.
    /// </summary>
    public enum ActivitySearchType
    {
        Hour,
        Day,
        Week
    }
}
