namespace Ixdalin.Vms.SDK
{
  /// <summary>
  /// Interface for managing the current Ixdalin client application.
  /// </summary>
  public interface IApplicationManager
  {
    /// <summary>
    /// Gets current user group or an empty string if no user of the SDK client is logged in.
    /// </summary>
    /// <returns>Current user group if user is logged in or an empty string.</returns>
    string GetUserGroup();

    /// <summary>
    /// Gets current user name or an empty string if no user of the SDK client is logged in.
    /// </summary>
    /// <returns>Current user name if user is logged in or an empty string.</returns>
    string GetUserName();

    /// <summary>
    /// Simulate user event from SDK client. This can be used as simulation of external alarms, especially during developing and
    /// testing. Task of user events is to trigger rules like external alarms.
    /// </summary>
    /// <param name="nr">>User event number, must be greater than 0.</param>
    void FireUserEvent(int nr);

    /// <summary>
    /// Checks whether the client application is in playback mode or not.
    /// </summary>
    /// <returns>Returns true if the client is in playback mode. Returns false otherwise.
    /// For joined playback mode, the function will return true if all joined playback servers are in playback mode.</returns>
    bool IsInPlaybackMode();

    /// <summary>
    /// Checks whether the client application is in live mode or not.
    /// </summary>
    /// <returns>Returns true if the client is in live mode. Returns false otherwise.
    /// For joined playback mode, the function will return true if all joined playback servers are in live mode.</returns>
    bool IsInLiveMode();

    /// <summary>
    /// Switches to playback mode. This request can only be accepted if the
    /// current user persona is an Operator persona. During administration mode this operation
    /// is denied.
    /// </summary>
    void SwitchToPlayback();

    /// <summary>
    /// Switches to live mode. This request can only be accepted if the current
    /// user persona is an Operator persona. During administration mode this operation is
    /// denied.
    /// </summary>
    void SwitchToLive();

    /// <summary>
    /// Show message text to user. The functionality of this method is like a news ticker in single line.
    /// Max. 512 characters are allowed.
    /// </summary>
    /// <param name="message">Message to be displayed on the operator's window.</param>
    void ShowMessage(string message);

    /// <summary>
    /// Speak text to user. Async call, you don't have to wait for end of speaking.
    /// Max. 1024 characters are allowed.
    /// </summary>
    /// <param name="text">Text to be speaked to the operator.</param>
    void Speak(string text);

    /// <summary>
    /// Switches to normal display of Operator workstation.
    /// </summary>
    void SwitchToNormalDisplay();

    /// <summary>
    /// Switches to alarm display of Operator workstation.
    /// </summary>
    void SwitchToAlarmDisplay();

    /// <summary>
    /// Gets value indicating whether any alarms are shown in alarm display of current Operator workstation.
    /// </summary>
    /// <returns>True if there are any alarms in alarm display; otherwise false.</returns>
    bool AreAnyAlarmsShownInAlarmDisplay();
  }
}
