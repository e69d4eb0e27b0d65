namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// Current state of the contact of an access system door.
  /// </summary>
  [Serializable]
  public enum AccessSystemDoorContactState
  {
    /// <summary>
    /// Unknown state, if
    /// - The Ixdalin access system is not attached to the logical tree.
    /// - The Ixdalin access system is disconnected.
    /// - The related door is disabled.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// The door is opened.
    /// </summary>
    Opened = 1,

    /// <summary>
    /// The door is closed.
    /// </summary>
    Closed = 2
  }
}
