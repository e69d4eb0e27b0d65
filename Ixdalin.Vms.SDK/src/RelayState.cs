namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// State of a relay. The server answers 1 for an open and 0 for a closed relay.
  /// </summary>
  [Serializable]
  public enum RelayState
  {
    /// <summary>
    /// State unknown, e.g. for an empty relay handle.
    /// </summary>
    Unknown = -1,

    /// <summary>
    /// Relay is closed.
    /// </summary>
    Closed = 0,

    /// <summary>
    /// Relay is open.
    /// </summary>
    Open = 1
  }
}
