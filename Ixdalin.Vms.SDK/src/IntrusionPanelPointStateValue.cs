namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// Value of one state type of an intrusion panel point.
  /// </summary>
  [Serializable]
  public enum IntrusionPanelPointStateValue
  {
    /// <summary>
    /// Value unknown.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// State is off.
    /// </summary>
    Off = 1,

    /// <summary>
    /// State is on.
    /// </summary>
    On = 2
  }
}
