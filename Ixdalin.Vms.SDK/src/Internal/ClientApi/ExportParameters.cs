using System;
using System.Collections.Generic;

namespace Ixdalin.Vms.SDK.Internal.ClientApi
{
  /// <summary>
  /// Input for an export that covers several cameras and a time range in one call.
  /// </summary>
  internal class ExportParameters
  {
    /// <summary>
    /// Export format.
    /// </summary>
    public ExportFormat ExportFormat { get; set; }

    /// <summary>
    /// Name of the export will be created.
    /// </summary>
    public string Name { get; set; }

    /// <summary>
    /// All cameras will be exported.
    /// </summary>
    public IEnumerable<Camera> Cameras { get; set; }

    /// <summary>
    /// Start time.
    /// </summary>
    public DateTime StartTime { get; set; }

    /// <summary>
    /// End time.
    /// </summary>
    public DateTime EndTime { get; set; }

    /// <summary>
    /// Target directory. It is possible to provide a disk drive, for example ‘d:’.
    /// </summary>
    public string TargetDirectory { get; set; }

    /// <summary>
    /// True if export will be password protected.
    /// </summary>
    public bool PrivacyProtection { get; set; }
  }
}
