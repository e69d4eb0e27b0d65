namespace Ixdalin.Vms.SDK
{
  /// <summary>
  /// Type of alarm image pane content.
  /// </summary>
  public enum AlarmImagePaneContentType
  {
    /// <summary>
    /// Undefined content type. E.g. <see cref="AlarmImagePaneSetting"/> was not parsed correctly.
    /// </summary>
    Undefined,

    /// <summary>
    /// Content is <see cref="Camera"/>.
    /// </summary>
    Camera,

    /// <summary>
    /// Content is document like <see cref="MapDocument"/>.
    /// </summary>
    Document
  }
}
