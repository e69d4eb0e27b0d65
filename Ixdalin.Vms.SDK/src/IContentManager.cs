namespace Ixdalin.Vms.SDK
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Commands that control the image panes of a running operator client.
  /// </summary>
  public interface IContentManager
  {
    /// <summary>
    /// Gets the selected image pane.
    /// </summary>
    ImagePane GetSelectedImagePane();

    /// <summary>
    /// Gets the next free image pane in playback mode.
    /// </summary>
    ImagePane GetNextFreePlaybackImagePane();

    /// <summary>
    /// Gets the next free image pane in live mode.
    /// </summary>
    ImagePane GetNextFreeLiveImagePane();

    /// <summary>
    /// Gets the time stamp shown in the pane in local time.
    /// </summary>
    DateTime GetCurrentTimeStamp(ImagePane pane);

    /// <summary>
    /// Gets the time stamp shown in the pane in UTC.
    /// </summary>
    DateTime GetCurrentTimeStampUtc(ImagePane pane);

    /// <summary>
    /// Tells whether the pane is empty.
    /// </summary>
    bool IsImagePaneEmpty(ImagePane pane);

    /// <summary>
    /// Tells whether the pane shows instant playback.
    /// </summary>
    bool IsInstantPlaybackContent(ImagePane pane);

    /// <summary>
    /// Switches the audio of the pane on.
    /// </summary>
    void EnableAudio(ImagePane pane);

    /// <summary>
    /// Switches the audio of the pane off.
    /// </summary>
    void DisableAudio(ImagePane pane);

    /// <summary>
    /// Gets the digital zoom step of the pane.
    /// </summary>
    int GetDigitalZoomStep(ImagePane pane);

    /// <summary>
    /// Sets the digital zoom step of the pane.
    /// </summary>
    void SetDigitalZoomStep(ImagePane pane, int zoomStep);

    /// <summary>
    /// Gets the stored positions of the panoramic camera in the pane.
    /// </summary>
    IEnumerable<PredefinedPosition> GetPanoramicPredefinedPositions(ImagePane pane);

    /// <summary>
    /// Moves the panoramic camera in the pane to a stored position.
    /// </summary>
    void SetPanoramicPredefinedPosition(ImagePane pane, int predefinedPositionNumber);

    /// <summary>
    /// Clears all panes of the monitor.
    /// </summary>
    void ResetMonitor(int monitorNr);

    /// <summary>
    /// Shows the camera live in the pane.
    /// </summary>
    void DisplayCamera(ImagePane pane, Camera camera);

    /// <summary>
    /// Shows the camera in instant playback from the seek time.
    /// </summary>
    void DisplayCameraInInstantPlayback(ImagePane pane, Camera camera, DateTime seekTime, bool playForward);

    /// <summary>
    /// Shows the document in the pane.
    /// </summary>
    void DisplayDocument(ImagePane pane, Document document);

    /// <summary>
    /// Gets the camera shown in the pane; an empty handle if none.
    /// </summary>
    Camera GetCameraFromImagePane(ImagePane pane);

    /// <summary>
    /// Gets the document shown in the pane; an empty handle if none.
    /// </summary>
    Document GetDocumentFromImagePane(ImagePane pane);

    /// <summary>
    /// Shows an HTML text in the pane.
    /// </summary>
    void DisplayHtml(ImagePane pane, string html, string title);

    /// <summary>
    /// Starts a sequence from the seed in the pane.
    /// </summary>
    Sequence DisplaySequence(ImagePane pane, SequenceSeed seed);

    /// <summary>
    /// Gets the sequence shown in the pane; an empty handle if none.
    /// </summary>
    Sequence GetSequenceFromImagePane(ImagePane pane);

    /// <summary>
    /// Closes the pane.
    /// </summary>
    void CloseImagePane(ImagePane pane);

    /// <summary>
    /// Saves the image of the pane to a file.
    /// </summary>
    void SaveImagePane(ImagePane pane, string fileName);

    /// <summary>
    /// Prints the image of the pane.
    /// </summary>
    void PrintImagePane(ImagePane pane);

    /// <summary>
    /// Maximizes the pane.
    /// </summary>
    void MaximizeImagePane(ImagePane pane);

    /// <summary>
    /// Restores the maximized pane.
    /// </summary>
    void MinimizeImagePane(ImagePane pane);

    /// <summary>
    /// Gets the number of panes of the monitor.
    /// </summary>
    int GetGranularity(int monitorNr);

    /// <summary>
    /// Sets the number of panes of the monitor.
    /// </summary>
    void SetGranularity(int monitorNr, int granularity);

    /// <summary>
    /// Switches the monitor to full screen.
    /// </summary>
    void EnterFullscreen(int monitorNr);

    /// <summary>
    /// Leaves full screen on the monitor.
    /// </summary>
    void LeaveFullscreen(int monitorNr);

    /// <summary>
    /// Shows the bars of the panes of the monitor.
    /// </summary>
    void SwitchOnImagePaneBars(int monitorNr);

    /// <summary>
    /// Hides the bars of the panes of the monitor.
    /// </summary>
    void SwitchOffImagePaneBars(int monitorNr);
  }
}
