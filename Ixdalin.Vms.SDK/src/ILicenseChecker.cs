namespace Ixdalin.Vms.SDK
{
  /// <summary>
  /// Asks the VMS whether a feature is licensed.
  /// </summary>
  public interface ILicenseChecker
  {
    /// <summary>
    /// Tells whether the feature is licensed on the server.
    /// </summary>
    bool IsFeatureLicensed(string licenseFeauture);
  }
}
