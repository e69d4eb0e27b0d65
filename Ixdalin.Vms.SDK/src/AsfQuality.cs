namespace Ixdalin.Vms.SDK
{
  /// <summary>
  /// Specifies the JPEG compression quality to use.
  /// </summary>
  public enum AsfQuality
  {
    /// <summary>
    /// Specifies an excellent level of JPEG compression quality.
    /// </summary>
    Excellent = 0,

    /// <summary>
    /// Specifies a good level of JPEG compression quality.
    /// </summary>
    Good = 1,

    /// <summary>
    /// Specifies a normal level of JPEG compression quality.
    /// </summary>
    Normal = 2
  }
}
