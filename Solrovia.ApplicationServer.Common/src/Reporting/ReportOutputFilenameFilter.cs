namespace Reporting.Core.Enums
{
    /// <summary>
    /// Which report output files a directory listing shows.
    /// </summary>
    public enum ReportOutputFilenameFilter
    {
        All = 0,
        Pdf = 1,
        Excel = 2,
        Image = 3,
    }
}
