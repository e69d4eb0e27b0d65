namespace Ixdalin.Vms.SDK
{
  /// <summary>
  /// Interface for managing analog monitors.
  /// </summary>
  public interface IAnalogMonitorManager
  {
    /// <summary>
    /// Gets the <see cref="AnalogMonitor"/> by its global logical number.
    /// </summary>
    /// <param name="nr">Logical number of analog monitor.</param>
    /// <returns>Returns the <see cref="AnalogMonitor"/> or null if the analog monitor was not
    /// found in this SDK context. Returns also null if the camera
    /// was found, but is unavailable, e.g. camera not attached to servers live mode, because
    /// <see cref="IServerApi.IsAttachedToLogicalTree"/> is false. The analog monitors belonging to a server which does not
    /// have the logical tree attached always unavailable by calls to this method.</returns>
    AnalogMonitor GetAnalogMonitorByLogicalNumber(int nr);

    /// <summary>
    /// Requests to display the given camera on the specified analog monitor.
    /// </summary>
    /// <param name="monitor">The analog monitor where the camera should be displayed on.</param>
    /// <param name="camera">The camera to display.</param>
    /// <returns>True if Operator Persona grants the request; otherwise false.
    /// True if the change request has been accepted, but might not be applied for unknown reason.</returns>
    bool DisplayCamera(AnalogMonitor monitor, Camera camera);

    /// <summary>
    /// Removes the attached camera of the specified analog monitor and clears its text and
    /// state information, if the operator persona grants it.
    /// </summary>
    /// <param name="monitor">The analog monitor to clear.</param>
    void Clear(AnalogMonitor monitor);

    /// <summary>
    /// Gets the camera that is attached to the specified analog monitor, if one is attached
    /// and the operator persona grants this request.
    /// </summary>
    /// <param name="monitor">The analog monitor to retrieve the attached camera for.</param>
    /// <returns>The attached camera.</returns>
    Camera GetDisplayedCamera(AnalogMonitor monitor);

    /// <summary>
    /// Defines the text to display on the analog monitor. Valid templates are handled by the VMS and the text is arranged
    /// accordingly. See VMS user interface, dialog named "Analog monitor group properties (analog monitor group:
    /// Display text templates)".
    /// This call is accepted if the operator persona allows it.
    /// </summary>
    /// <param name="monitor">The analog monitor to set the text on.</param>
    /// <param name="text">The text to be displayed by the analog monitor.</param>
    void SetText(AnalogMonitor monitor, string text);

    /// <summary>
    /// Gets the audio volume.
    /// </summary>
    /// <param name="monitor">Analog monitor with volume to get.</param>
    /// <returns>Volume level from 0 (mute) to 100.</returns>
    int GetVolume(AnalogMonitor monitor);

    /// <summary>
    /// Sets the audio volume for the analog monitor.
    /// </summary>
    /// <param name="monitor">Analog monitor with volume to set.</param>
    /// <param name="volume">Volume level from 0 (mute) to 100.</param>
    void SetVolume(AnalogMonitor monitor, int volume);
  }
}
