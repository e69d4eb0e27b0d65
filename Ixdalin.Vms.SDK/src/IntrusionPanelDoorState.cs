namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// State of an intrusion panel door.
  /// </summary>
  [Serializable]
  public enum IntrusionPanelDoorState
  {
    /// <summary>
    /// State unknown, e.g. for an empty door handle.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// Door is locked.
    /// </summary>
    Locked = 1,

    /// <summary>
    /// Door is unlocked.
    /// </summary>
    Unlocked = 2,

    /// <summary>
    /// Door is secured.
    /// </summary>
    Secured = 3
  }
}
