namespace Briberio.Clients.Gateway.SDK.Recorder.MediaExport
{
    /// <summary>
    /// Result of an export as the server reports it; unknown text reads as NotStarted.
    /// </summary>
    public enum MediaExportStatus
    {
        NotStarted,
        Completed,
        Failed,
        NoPermission
    }

    public enum MediaExportFormat
    {
        Native,
        Mp4,
        Avi
    }
}
