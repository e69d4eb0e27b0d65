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

        // Names the Zendenex translators (077) use.
        Complete = 13,
        Completed = 14,
        DownloadRestart = 15,
        Pending = 16,
        ReadyForReset = 17,
        Rejected = 18,
        Uninitialised = 19,
        Unknown = 20,
        UploadToRTU = 21,
        ValidSoftwareDownloadEnded = 22,

        // Names the status cache (048) uses.
        DownloadSuccessful = 23,
        VerificationFailed = 24,
    }
}
