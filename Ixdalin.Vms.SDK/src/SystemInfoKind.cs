namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// Kind of system a time information belongs to.
  /// </summary>
  [Serializable]
  public enum SystemInfoKind
  {
    /// <summary>
    /// The management server.
    /// </summary>
    Server,

    /// <summary>
    /// The operator client.
    /// </summary>
    Client,
  }
}
