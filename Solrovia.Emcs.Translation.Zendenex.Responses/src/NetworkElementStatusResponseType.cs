/*
 * Response types for network element status. LineStatusReportType is 0, then the numbering jumps
 * to 2, so 1 has no name and the remaining members run from 2 to 7.
 */
namespace Solrovia.Emcs.Translation.Zendenex.Responses
{
    public enum NetworkElementStatusResponseType
    {
        LineStatusReportType,
        NewRtuMasterCodeReport = 2,
        RtuBroadcastSoftwareDownloadStatus,
        CpuCardReturnToBackupMode, 
#pragma warning disable 1591
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1702:CompoundWordsShouldBeCasedCorrectly", Justification = "'OnTo' is not intended to be the compound word onto, but rather the separate words in 'log on to...'.")]
        LogOnToCpuCard,
#pragma warning restore 1591
        RequestDatabaseBlockType,
        DatabaseUpdatedType
    }
}
