namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// Alarm filter enumeration.
  /// </summary>
  [Serializable, Flags]
  public enum FilterAlarmType
  {
    /// <summary>
    /// Nothing is selected.
    /// </summary>
    None = 0x000,
    /// <summary>
    /// Alarm record triggers or starts a recording.
    /// </summary>
    Record = 0x001,
    /// <summary>
    /// Alarm record triggers or starts a workflow.
    /// </summary>
    Workflow = 0x002,
  }
}
