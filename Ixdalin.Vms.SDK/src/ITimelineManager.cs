namespace Ixdalin.Vms.SDK
{
  using System;

  /// <summary>
  /// Commands that control the playback timeline of a running operator client.
  /// </summary>
  public interface ITimelineManager
  {
    /// <summary>
    /// Stops the playback.
    /// </summary>
    void PlayStop();

    /// <summary>
    /// Plays backward.
    /// </summary>
    void PlayBackward();

    /// <summary>
    /// Plays forward.
    /// </summary>
    void PlayForward();

    /// <summary>
    /// Moves to the beginning.
    /// </summary>
    void PlayMoveToBegin();

    /// <summary>
    /// Moves to the end.
    /// </summary>
    void PlayMoveToEnd();

    /// <summary>
    /// Steps one frame backward.
    /// </summary>
    void PlaySingleBackward();

    /// <summary>
    /// Steps one frame forward.
    /// </summary>
    void PlaySingleForward();

    /// <summary>
    /// Gets the play speed.
    /// </summary>
    double GetPlaySpeed();

    /// <summary>
    /// Sets the play speed.
    /// </summary>
    void SetPlaySpeed(double value);

    /// <summary>
    /// Sets the playback position in UTC.
    /// </summary>
    void SetCurrentPositionUtc(DateTime positionUtc);

    /// <summary>
    /// Sets the playback position in local time.
    /// </summary>
    void SetCurrentPosition(DateTime position);

    /// <summary>
    /// Gets the playback position in local time.
    /// </summary>
    DateTime GetCurrentPosition();

    /// <summary>
    /// Gets the playback position in UTC.
    /// </summary>
    DateTime GetCurrentPositionUtc();
  }
}
