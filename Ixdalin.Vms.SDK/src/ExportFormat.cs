namespace Ixdalin.Vms.SDK
{
  /// <summary>
  /// Export format enumeration.
  /// </summary>
  public enum ExportFormat
  {
    /// <summary>
    /// Native VMS recording format export.
    /// </summary>
    Native = 0,
    /// <summary>
    /// MOV format export.
    /// </summary>
    Mov = 1,
    /// <summary>
    /// MP4 format export.
    /// </summary>
    Mp4 = 2,
  }
}
