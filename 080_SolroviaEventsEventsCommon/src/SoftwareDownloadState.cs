namespace Solrovia.Events.EventsCommon
{
    /// <summary>
    /// Members after None are numbered in order from 1. Inserting one renumbers every member after
    /// it.
    /// </summary>
    public enum SoftwareDownloadState
    {
        None = 0,
        Initialize,
        Start,
        End,
        AllComplete,
        NotSupported,
        Failed,

        // Names the download events use.
        BeginDownload,
        EndDownloadOk,
        EndDownloadFail,
        InProgress,
        Started,
        Success,
    }
}
