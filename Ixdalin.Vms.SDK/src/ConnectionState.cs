namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// State of connection to VMS entities.
  /// </summary>
  [Serializable]
  public enum ConnectionState
  {
    /// <summary>
    /// State of SDK is unknown. The SDK client starts with unknown connection state.
    /// </summary>
    Unknown = 0,

    /// <summary>
    /// The SDK client is connected.
    /// </summary>
    Connected = 1,

    /// <summary>
    /// The SDK client is disconnected.
    /// </summary>
    Disconnected = 2,

    /// <summary>
    /// The SDK client is not authorized by the VMS server.
    /// </summary>
    NotAuthorized = 3
  }
}
