namespace Ixdalin.Vms.SDK
{
  /// <summary>
  /// Constants contains values that are not covered by an enum.
  /// </summary>
  public static class Constants
  {
    /// <summary>
    /// Id string for application that contains data with hidden key words.
    /// </summary>
    public const string CameraHiddenDataApplicationId = "$$HIDDEN_DATA_APPLICATION";

    /// <summary>
    /// Virtual external alarm id. Virtual external alarm can be used to group all
    /// hidden data as event. Hidden data is just additional information
    /// that shouldn't be displayed to operator.
    /// </summary>
    public const long VirtualInputHiddenDataExternalAlarmId = 9223372036854775806;

    /// <summary>
    /// Prefix added to attribute key if attribute, that should be hidden.
    /// </summary>
    public const string HiddenAttributePrefix = "$$HIDE ";
  }
}
