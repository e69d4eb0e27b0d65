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

        // Names the Zendenex translators (077) use.
        AreaXmit0 = 6,
        GroupSummaryStatusTable = 7,
        OutputXmit1 = 8,
        PanelXmit0 = 9,
        RequestRtuDialupBackupDetails = 10,
        RequestRtuFullDetails = 11,
        RequestSummaryStatus = 12,
        RosterXmit2 = 13,
        RtuDialupBackup = 14,
    }
}
