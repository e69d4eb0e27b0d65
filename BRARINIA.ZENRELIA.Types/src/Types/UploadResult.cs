namespace BRARINIA.ZENRELIA.Types
{
    /// <summary>
    /// How an SSD upload from a control unit ended; the values are the UploadEvent task codes.
    /// </summary>
    public enum UploadResult
    {
        TimedOut = 7,
        Aborted = 9,
        BlankSSD = 10,
        UploadRefused = 11,
        Completed = 13
    }
}
