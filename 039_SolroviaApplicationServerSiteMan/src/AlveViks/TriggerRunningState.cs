namespace Solrovia.ApplicationServer.SiteManagerCommon.AlveViks
{
    /// <summary>
    /// None is 0 and means no change to the running state.
    /// </summary>
    public enum TriggerRunningState
    {
        None,
        Pause,
        Resume
    }
}
