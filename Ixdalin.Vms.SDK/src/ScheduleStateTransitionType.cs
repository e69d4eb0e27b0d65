namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// Direction of a schedule state transition.
  /// </summary>
  [Serializable]
  public enum ScheduleStateTransitionType
  {
    /// <summary>
    /// The schedule becomes active.
    /// </summary>
    ToActive,

    /// <summary>
    /// The schedule becomes inactive.
    /// </summary>
    ToInactive,
  }
}
