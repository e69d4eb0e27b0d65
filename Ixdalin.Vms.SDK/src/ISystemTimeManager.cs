namespace Ixdalin.Vms.SDK
{
  using System.Collections.Generic;

  /// <summary>
  /// Reads the time zones of the VMS.
  /// </summary>
  public interface ISystemTimeManager
  {
    /// <summary>
    /// Gets the time zone of the server and, if there is one, of the operator client.
    /// </summary>
    IEnumerable<SystemTimeInfo> GetSystemTimeInfo();
  }
}
