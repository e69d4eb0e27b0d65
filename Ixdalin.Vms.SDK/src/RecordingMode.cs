namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// Recording mode of a camera.
  /// </summary>
  [Serializable]
  public enum RecordingMode
  {
    /// <summary>
    /// Mode unknown or not recording.
    /// </summary>
    None,

    /// <summary>
    /// Recording is switched off for the camera.
    /// </summary>
    Off,

    /// <summary>
    /// Alarm recording.
    /// </summary>
    Alarm,

    /// <summary>
    /// Continuous recording.
    /// </summary>
    Continous,

    /// <summary>
    /// Motion recording.
    /// </summary>
    Motion,

    /// <summary>
    /// Manual recording.
    /// </summary>
    Manual,

    /// <summary>
    /// Pre-alarm recording.
    /// </summary>
    Prealarm,
  }
}
