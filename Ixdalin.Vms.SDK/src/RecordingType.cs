namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// Kind of a recording that is started by the SDK. The values are those of the server's
  /// triggered recording types, because they are sent to the server as numbers.
  /// </summary>
  [Serializable]
  public enum RecordingType
  {
    /// <summary>
    /// Alarm recording.
    /// </summary>
    Alarm = 2,

    /// <summary>
    /// Manual recording.
    /// </summary>
    Manual = 3
  }
}
