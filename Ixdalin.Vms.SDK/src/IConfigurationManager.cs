namespace Ixdalin.Vms.SDK
{
  /// <summary>
  /// Define commands that control the configuration of the VMS.
  /// </summary>
  public interface IConfigurationManager
  {
    /// <summary>
    /// Create an encrypted archive containing all VMS configuration.
    /// User must provide password to encrypt configuration.
    /// </summary>
    /// <param name="archiveFileName">The path of the file to create.</param>
    /// <param name="overwrite">If true an existing file will be overwritten.</param>
    void ExportConfiguration(string archiveFileName, bool overwrite);
  }
}
