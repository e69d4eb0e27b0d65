using System;

namespace Ixdalin.Vms.SDK
{
  /// <summary>
  /// Current state of the lock of a door.
  /// </summary>
  [Serializable]
  public enum AccessSystemDoorState
  {
    /// <summary>
    /// Unknown state, if
    /// - The Ixdalin access system is not attached to the logical tree.
    /// - The Ixdalin access system is disconnected.
    /// - The related door is disabled.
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
    /// Door is locked and the door unlocking function is disabled.
    /// The door lock can not be unlocked any more.
    /// </summary>
    Secured = 3
  }
}
