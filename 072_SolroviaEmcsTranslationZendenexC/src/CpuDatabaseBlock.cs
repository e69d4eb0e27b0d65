namespace Solrovia.Emcs.Translation.Zendenex.CommonUse
{
    /// <summary>
    /// The block byte (byte 0) of the CPU database requests and uploads. A request names the
    /// block the upload answers with.
    /// </summary>
    public enum CpuDatabaseBlock
    {
        CpuNipStatusCard,
        CpuGroupDetails,
        CpuModemDetails,
        CpuBackupStatusCard,
        CpuRtuDialupDetails,
        CpuRtuDetails,

        GroupSummaryStatus = CpuGroupDetails,
        RtuDialupBackupDetails = CpuRtuDialupDetails,
        RtuFullDetails = CpuRtuDetails,
    }
}
