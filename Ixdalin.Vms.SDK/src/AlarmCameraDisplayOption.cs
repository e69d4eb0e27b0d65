namespace Ixdalin.Vms.SDK
{
  /// <summary>
  /// The way an alarm camera is displayed.
  /// </summary>
  public enum AlarmCameraDisplayOption
  {
    /// <summary>
    /// Camera is displayed in live.
    /// </summary>
    Live,

    /// <summary>
    /// Camera is displayed in instant playback.
    /// </summary>
    InstantPlayback,

    /// <summary>
    /// Instant playback of camera is paused.
    /// </summary>
    PausedInstantPlayback,

    /// <summary>
    /// Instant playback of camera is looped.
    /// </summary>
    InstantPlaybackWithLoop,

    /// <summary>
    /// Instant playback of camera is paused and looped.
    /// </summary>
    InstantPlaybackPausedWithLoop
  }
}
