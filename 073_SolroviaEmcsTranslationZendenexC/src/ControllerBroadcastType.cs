namespace Solrovia.Emcs.Translation.Zendenex.Configuration
{
    /// <summary>
    /// Values are plain integers starting at 0.
    /// </summary>
    public enum ControllerBroadcastType
    {
        LocalBroadcast = 0,
        GlobalBroadcast = 1,
        ControllerSpecific = 2
    }
}
