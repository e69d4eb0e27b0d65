/*
 * Bit flags for input reporting options; ReportDayLocal | ReportStatus = 1 | 8 = 9 enables both.
 */
namespace Solrovia.Configuration.ConfigurationCommon
{
    using System;

    [Flags]
    public enum InputReportOptions
    {
        None = 0,
        ReportDayLocal = 1 << 0,
        ReportNightLocal = 1 << 1,
        ReportBackupDelayed = 1 << 2,
        ReportStatus = 1 << 3,
        ReportAsSupervisory = 1 << 4,
        ReportDuringTest = 1 << 5
    }
}
