  namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// Operation mode of an access system door.
  /// </summary>
  [Serializable]
  public enum AccessSystemDoorOperationMode
  {
    /// <summary>
    /// Unknown operation mode.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// The door will lock after opening.
    /// </summary>
    Normal = 1,

    /// <summary>
    /// The door will not lock after opening.
    /// </summary>
    Manual = 2
  }
}
