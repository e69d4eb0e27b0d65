namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// Receives the internal errors of the SDK that are not passed to the caller.
  /// </summary>
  public interface ISdkLogger
  {
    /// <summary>
    /// Writes a message and the exception that caused it.
    /// </summary>
    void WriteLog(string message, Exception exception);
  }
}
